// Stand-in for Windows Mobile's soft input panel (Microsoft.WindowsCE.Forms.InputPanel),
// which a desktop has not: it only lets GParkS's designer code create one.
using System.ComponentModel;

namespace Microsoft.WindowsCE.Forms
{
    /// <summary>
    /// Lacks InputPanel's Enabled and Bounds.
    /// </summary>
    public class InputPanel
    {
        public InputPanel(IContainer container)
        {
        }
    }
}
