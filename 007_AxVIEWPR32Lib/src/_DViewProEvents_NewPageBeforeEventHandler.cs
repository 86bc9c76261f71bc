/*
 * Delegate signature taking a sender and the NewPageBefore event object.
 */
namespace AxVIEWPR32Lib
{
    public delegate void _DViewProEvents_NewPageBeforeEventHandler(object sender, AxVIEWPR32Lib._DViewProEvents_NewPageBeforeEvent e);
}
