/*
 * Delegate signature taking a sender and the MouseEvent event object.
 */
namespace AxVIEWPR32Lib
{
    public delegate void _DViewProEvents_MouseEventEventHandler(object sender, AxVIEWPR32Lib._DViewProEvents_MouseEventEvent e);
}
