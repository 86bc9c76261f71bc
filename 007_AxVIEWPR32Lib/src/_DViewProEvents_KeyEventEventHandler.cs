/*
 * Delegate signature taking a sender and the KeyEvent event object.
 */
namespace AxVIEWPR32Lib
{
    public delegate void _DViewProEvents_KeyEventEventHandler(object sender, AxVIEWPR32Lib._DViewProEvents_KeyEventEvent e);
}
