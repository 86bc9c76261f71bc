/*
 * Delegate signature taking a sender and the NewTableCellRTF event object.
 */
namespace AxVIEWPR32Lib
{
    public delegate void _DViewProEvents_NewTableCellRTFEventHandler(object sender, AxVIEWPR32Lib._DViewProEvents_NewTableCellRTFEvent e);
}
