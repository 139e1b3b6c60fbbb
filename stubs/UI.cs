// Stand-in for the maker's Obremex.CommonLib.UI.WinForm library (not available here): binding a
// list of name/value pairs to a combo box.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Obremex.CommonLib.Model;

namespace Obremex.CommonLib.UI.WinForm
{
    public static class UIHelper
    {
        // Shows Name, keeps Value, selects selectedValue when given, and only then attaches the
        // handler, so binding itself does not fire it.
        public static void BindDictionaryComboBox(ComboBox comboBox, List<Dictionary> list, EventHandler handler, string selectedValue)
        {
            // Binding again, as after an import, keeps a single subscription and stays silent.
            comboBox.SelectedIndexChanged -= handler;
            comboBox.DisplayMember = "Name";
            comboBox.ValueMember = "Value";
            comboBox.DataSource = list;
            if (selectedValue != null)
            {
                comboBox.SelectedValue = selectedValue;
            }
            comboBox.SelectedIndexChanged += handler;
        }
    }
}
