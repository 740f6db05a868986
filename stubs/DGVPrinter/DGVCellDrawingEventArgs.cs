// Stand-in for the outside DGVPrinter library (DGVPrinterHelper), which no package registry serves:
// only the members this program uses, written from its callers.
using System;

namespace DGVPrinterHelper
{
    /// <summary>
    /// Arguments of CellOwnerDrawEventHandler.
    /// </summary>
    public class DGVCellDrawingEventArgs : EventArgs
    {
    }
}
