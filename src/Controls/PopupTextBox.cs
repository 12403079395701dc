/*
 * A text box that shows a filterable pick list under itself while a bracketed name is being typed,
 * and inserts the chosen entry. Typing '[' opens the drop-down and records where the filter text
 * begins. Each text change then refills the list from ListItems, which must be set beforehand.
 * Enter or a double-click pastes the choice, while ']' or focus leaving both controls closes the
 * list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PriraRix.Controls
{
    internal class PopupTextBox : TextBox
    {
        private ToolStripDropDown _dropDown;
        private ListBox _list;
        /// <summary>
        /// Index just after the typed '[', where the filter text starts.
        /// </summary>
        private int _start;

        public object[] ListItems { get; set; }

        public PopupTextBox()
        {
            _list = new ListBox { IntegralHeight = false };
            // AutoClose is off so the list stays open while typing goes on in the text box, and
            // the focus handlers close it instead.
            _dropDown = new ToolStripDropDown { AutoClose = false, Padding = Padding.Empty };
            _dropDown.Items.Add(new ToolStripControlHost(_list) { Padding = Padding.Empty, AutoSize = false, Size = new Size(200, 120) });
            KeyPress += PopupTextBox_KeyPress;
            LostFocus += PopupTextBox_LostFocus;
            TextChanged += PopupTextBox_TextChanged;
            _list.LostFocus += ListBox_LostFocus;
            _list.KeyDown += _list_KeyDown;
            _list.DoubleClick += list_DoubleClick;
        }

        private void PopupTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '[')
            {
                Point point = PointToScreen(Point.Empty);
                Rectangle desktop = Screen.GetWorkingArea(this);
                // Caps the height to the space between the control's top and the bottom of the
                // working area, e.g. 1040 - 700 = 340.
                _dropDown.MaximumSize = _list.MaximumSize = new Size(Width, desktop.Height - point.Y);
                _dropDown.Show(this, 0, Height + 2);
                // KeyPress runs before the '[' is inserted, so a caret at 4 puts the bracket at 4
                // and the filter at 5.
                _start = SelectionStart + 1;
            }
            else if (e.KeyChar == ']')
            {
                _dropDown.Close();
            }
        }

        private void ListBox_LostFocus(object sender, EventArgs e)
        {
            if (_dropDown.Visible && ! Focused)
            {
                _dropDown.Close();
            }
        }

        private void _list_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Reuses the double-click path, which ignores its arguments.
                list_DoubleClick(null, null);
            }
        }

        private void PopupTextBox_LostFocus(object sender, EventArgs e)
        {
            if (_dropDown.Visible && ! _dropDown.Focused)
            {
                _dropDown.Close();
            }
        }

        private void PopupTextBox_TextChanged(object sender, EventArgs e)
        {
            if (_dropDown.Visible)
            {
                // The caret has moved before the filter start, for example after the bracket was
                // deleted, so there is no filter to take.
                if (SelectionStart < _start)
                {
                    return;
                }

                // With "a [fo", a _start of 3 and the caret at 5, the filter is "fo".
                string text = Text.Substring(_start, SelectionStart - _start);

                _list.BeginUpdate();
                _list.Items.Clear();
                // A blank filter lists every item. Otherwise the match is a case-insensitive
                // prefix.
                _list.Items.AddRange(ListItems.Where(x => string.IsNullOrWhiteSpace(text) || x.ToString().StartsWith(text, StringComparison.InvariantCultureIgnoreCase)).ToArray());
                _list.EndUpdate();
            }
        }

        private void list_DoubleClick(object sender, EventArgs e)
        {
            _dropDown.Close();
            Focus();
            if (_list.SelectedItem == null)
            {
                return;
            }

            // The filter typed after the '[' is selected, so the chosen entry replaces it.
            if (SelectionStart > _start && Text[_start - 1] == '[')
                Select(_start, SelectionStart - _start);
            // If a '[' already precedes the caret, only the name and the closing bracket are
            // pasted.
            if (SelectionStart == 0 || Text[SelectionStart - 1] != '[')
            {
                Paste($"[{_list.SelectedItem.ToString()}]");
            }
            else
            {
                Paste($"{_list.SelectedItem.ToString()}]");
            }
        }
    }
}
