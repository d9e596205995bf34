// Stands in for DevExpress.Xpf.Editors.TextEditBase: a plain TextBox, so TextEditBase.TextProperty is
// the TextBox's Text, two-way bound by default and committed when focus leaves.
using System.Windows.Controls;

namespace DevExpress.Xpf.Editors
{
    public class TextEditBase : TextBox
    {
    }
}
