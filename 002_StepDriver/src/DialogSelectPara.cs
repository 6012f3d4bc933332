/*
 * Fills a checked list with one "SubGroup[name]" item for each row of the table named tableName +
 * "Group" in the SQLite file at dbPath. The name comes from SubGroupNameEn when
 * LanguageHelper.lang is en-US and from SubGroupName otherwise. CheckedItems cuts each checked
 * item back to its first three characters, the code's place.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace StepDriver
{
    /// <summary>
    /// 选择参数组：列出参数表的功能组（{表名}Group 的 SubGroup），CheckedItems 为勾选的3位组码
    /// </summary>
    public partial class DialogSelectPara : Form
    {
        public DialogSelectPara(NodeInfo nodeInfo, string dbPath, string tableName)
        {
            InitializeComponent();
            Text = ResourceManagerWrapper.Instance.Get(GlobalStatics.LanguageCode, "DialogSelectPara.Text");
            btnOK.Text = ResourceManagerWrapper.Instance.Get(GlobalStatics.LanguageCode, "DialogSelectPara.btnOK.Text");
            btnCancel.Text = ResourceManagerWrapper.Instance.Get(GlobalStatics.LanguageCode, "DialogSelectPara.btnCancel.Text");

            string nameColumn = Helper.LanguageHelper.lang == "en-US" ? "SubGroupNameEn" : "SubGroupName";
            foreach (DataRow group in SQLiteHelper.GetTable(dbPath, tableName + "Group").Rows)
            {
                checkedListBox1.Items.Add(string.Format("{0}[{1}]", group["SubGroup"], group[nameColumn]));
            }
        }

        /// <summary>
        /// 勾选的功能组码（项目文本的前3位）
        /// </summary>
        public List<string> CheckedItems
        {
            // For example, "123[Speed]" gives "123"; items come back in the list's order.
            get { return checkedListBox1.CheckedItems.Cast<string>().Select(s => s.Substring(0, 3)).ToList(); }
        }
    }
}
