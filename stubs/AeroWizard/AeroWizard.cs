// Stand-in for the AeroWizard library: WizardPageContainer shows one WizardPage at a time and moves
// through Pages with the Back/Next buttons it is given; the last page's button finishes.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace AeroWizard
{
    public enum WizardCommandButtonState { Enabled, Disabled }

    public class WizardPageInitEventArgs : EventArgs { }

    /// <summary>
    /// In AeroWizard, pages raise a Commit event with this argument before moving on; this stub's
    /// WizardPage has no such event and never creates this argument.
    /// </summary>
    public class WizardPageConfirmEventArgs : EventArgs { }

    public class WizardPage : Panel
    {
        public WizardPage() { Dock = DockStyle.Fill; }
        public bool AllowBack { get; set; } = true;
        public bool IsFinishPage { get; set; }
        public event EventHandler<WizardPageInitEventArgs> Initialize;
        internal void OnInitialize() => Initialize?.Invoke(this, new WizardPageInitEventArgs());
    }

    public class WizardPageContainer : Panel, ISupportInitialize
    {
        private readonly Stack<WizardPage> history = new Stack<WizardPage>();
        private WizardPage selectedPage;
        private Button backButton, nextButton, cancelButton;
        private string backText = "Back", nextText = "Next", finishText = "Finish", cancelText = "Cancel";

        public List<WizardPage> Pages { get; } = new List<WizardPage>();
        public event EventHandler SelectedPageChanged;
        public event EventHandler Finished;

        public Button CancelButton { get => cancelButton; set { cancelButton = value; UpdateButtons(); } }
        public string CancelButtonText { get => cancelText; set { cancelText = value; UpdateButtons(); } }
        public string BackButtonText { get => backText; set { backText = value; UpdateButtons(); } }
        public string NextButtonText { get => nextText; set { nextText = value; UpdateButtons(); } }
        public string FinishButtonText { get => finishText; set { finishText = value; UpdateButtons(); } }

        public Button BackButton
        {
            get => backButton;
            set { if (backButton != null) backButton.Click -= Back_Click; backButton = value; if (value != null) value.Click += Back_Click; UpdateButtons(); }
        }

        public Button NextButton
        {
            get => nextButton;
            set { if (nextButton != null) nextButton.Click -= Next_Click; nextButton = value; if (value != null) value.Click += Next_Click; UpdateButtons(); }
        }

        public WizardPage SelectedPage
        {
            get => selectedPage;
            set
            {
                if (value == null || value == selectedPage) return;
                selectedPage = value;
                foreach (WizardPage page in Pages) page.Visible = page == value;
                UpdateButtons();
                value.OnInitialize();
                SelectedPageChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>Goes to the given page (or the one after the current), keeping the current one for Back.
        /// Pages have no commit step here, so skipCommit changes nothing.</summary>
        public void NextPage(WizardPage page = null, bool skipCommit = false)
        {
            int index = Pages.IndexOf(selectedPage);
            page = page ?? (index + 1 < Pages.Count ? Pages[index + 1] : null);
            if (page == null || page == selectedPage) return;
            if (selectedPage != null) history.Push(selectedPage);
            SelectedPage = page;
        }

        private bool OnLastPage => selectedPage != null && (selectedPage.IsFinishPage || Pages.IndexOf(selectedPage) == Pages.Count - 1);

        private void Back_Click(object sender, EventArgs e)
        {
            if (history.Count > 0 && selectedPage.AllowBack) SelectedPage = history.Pop();
        }

        private void Next_Click(object sender, EventArgs e)
        {
            if (!OnLastPage)
            {
                NextPage();
                return;
            }
            Finished?.Invoke(this, EventArgs.Empty);
        }

        private void UpdateButtons()
        {
            if (cancelButton != null) cancelButton.Text = cancelText;
            if (backButton != null)
            {
                backButton.Text = backText;
                backButton.Enabled = history.Count > 0 && selectedPage != null && selectedPage.AllowBack;
            }
            if (nextButton != null)
            {
                nextButton.Text = OnLastPage ? finishText : nextText;
                nextButton.Enabled = selectedPage != null;
            }
        }

        public void BeginInit() { }

        /// <summary>The first page is shown once the designer has filled Pages.</summary>
        public void EndInit()
        {
            if (selectedPage == null && Pages.Count > 0) SelectedPage = Pages[0];
        }
    }
}
