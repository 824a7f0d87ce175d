/*
 * Adds an unmanaged pointer field to the partial DiagramControlBPMN class, so building it requires
 * unsafe code to be allowed.
 */
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace LANRITEC.GUI.Controls.BPMN
{
    /// <summary>
    /// DiagramControlBPMN class. Derived from DiagramControlBase. 
    /// </summary>
    public partial class DiagramControlBPMN : DiagramControlBase
    {
        /// <summary>
        /// Raw pointer to a CODMacroCommand that the garbage collector neither tracks nor frees.
        /// </summary>
        private unsafe CODMacroCommand* m_pLinkLayoutCmd;
    }
}
