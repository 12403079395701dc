/*
 * Collects information, warning and error messages in memory and presents them on a dedicated
 * worksheet. Callers run ResetErrors first, which prepares the sheet and empties the buffer, then
 * log messages, then call CheckErrors. CheckErrors writes the buffered messages from A1, colours
 * Error and Warning cells, sets the tab colour by the worst severity, and shows a message box and
 * activates the sheet when any non-information message exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using System.Drawing;

namespace PriraRix {
    class ErrorAndWarningsSheet : AUSheet {
        /// <summary>
        /// Messages reach the worksheet only through CheckErrors; until then they exist only in
        /// this list.
        /// </summary>
        private IList<Message> _msgs = new List<Message>();

        internal enum MessageTypes : sbyte { Information, Warning, Error }

        public ErrorAndWarningsSheet()
            : base("Errors & Warnings", 1) { }

        protected override void FormatHeader() {
            Sheet.Columns["A"].ColumnWidth = 12;
            Sheet.Columns["B"].ColumnWidth = 200;
        }

        internal void ResetErrors() {
            // The sheet is created on first use; after that the existing sheet is reused after
            // Clear.
            if (Sheet == null) AddSheet(true);
            else Clear(false);
            _msgs.Clear();
            Sheet.Tab.Color = System.Drawing.Color.WhiteSmoke;
        }

        internal void LogMsg(MessageTypes type, string msg) {
            _msgs.Add(new Message { Type = type, Text = msg });
        }
        internal void LogError(string msg) {
            _msgs.Add(new Message { Type = MessageTypes.Error, Text = msg });
        }
        internal void LogWarning(string msg) {
            _msgs.Add(new Message { Type = MessageTypes.Warning, Text = msg });
        }
        internal void LogInformation(string msg) {
            _msgs.Add(new Message { Type = MessageTypes.Information, Text = msg });
        }

        internal void CheckErrors() {
            int count = _msgs.Count;
            if (count > 0) {
                // Building one count-by-2 array lets the whole block be written in a single Value2
                // assignment. For example, three messages fill A1:B3, with the type names in
                // column A.
                object[,] rows = new object[count, 2];
                int i = 0;
                foreach (Message m in _msgs) {
                    rows[i, 0] = m.Type.ToString();
                    rows[i++, 1] = m.Text;
                }
                Sheet.Range["A1"].Resize[count, 2].Value2 = rows;

                // The rule compares column A against the text that ToString gives for each enum
                // member, so renaming a member stops its cells from being coloured.
                Sheet.Range[string.Format("A1:A{0}", count)]
                    .FormatConditions
                    .Add(XlFormatConditionType.xlCellValue,
                        XlFormatConditionOperator.xlEqual, "Error")
                    .Interior.Color = Color.Red;

                Sheet.Range[string.Format("A1:A{0}", count)]
                    .FormatConditions
                    .Add(XlFormatConditionType.xlCellValue,
                        XlFormatConditionOperator.xlEqual, "Warning")
                    .Interior.Color = Color.Yellow;

                // Any Error makes the tab red even when warnings are present. Only without errors
                // can a Warning make it yellow.
                if (_msgs.Where(x => x.Type == MessageTypes.Error).Count() > 0) {
                    Sheet.Tab.Color = System.Drawing.Color.Red;
                }
                else if (_msgs.Where(x => x.Type == MessageTypes.Warning).Count() > 0) {
                    Sheet.Tab.Color = System.Drawing.Color.Yellow;
                }
                else {
                    Sheet.Tab.Color = System.Drawing.Color.WhiteSmoke;
                }
            }
            // This runs even with no messages, and then finds nothing to show. Lists that hold
            // only Information entries also stay silent.
            if (_msgs.Where(x => x.Type != MessageTypes.Information).Count() > 0) {
                MessageBox.Show(string.Format("Errors encountered: Please check '{0}' worksheet for details.", Name),
                    ExcelUtility.MessageBoxTitle);
                Sheet.Activate();
            }
        }

        private class Message {
            public MessageTypes Type { get; set; }
            public string Text { get; set; }
        }
    }
}
