/*
 * Delegate for handlers taking a sender and DragAndDropMouseUp event data.
 */
namespace AxVIEWPR32Lib
{
    public delegate void _DViewProEvents_DragAndDropMouseUpEventHandler(object sender, AxVIEWPR32Lib._DViewProEvents_DragAndDropMouseUpEvent e);
}
