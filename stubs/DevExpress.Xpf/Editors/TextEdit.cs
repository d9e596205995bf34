// Stands in for DevExpress.Xpf.Editors.TextEdit: the plain text editor.
namespace DevExpress.Xpf.Editors
{
    public class TextEdit : TextEditBase
    {
    }
}
