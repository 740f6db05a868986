/*
 * Declares a handler delegate taking a sender and DGVCellDrawingEventArgs.
 */
namespace DGVPrinterHelper
{
    public delegate void CellOwnerDrawEventHandler(object sender, DGVCellDrawingEventArgs e);
}
