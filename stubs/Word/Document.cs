// Stand-in for Microsoft Word's object model (Microsoft.Office.Interop.Word): not Word itself.
// Only what the add-in's in-build code calls; see ../shared/standin.md and README.md.
namespace Microsoft.Office.Interop.Word
{
    public class Document
    {
    }
}
