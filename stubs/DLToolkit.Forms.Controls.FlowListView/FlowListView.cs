// Stand-in for DLToolkit FlowListView (not served here): no view uses the control, so only its start-up call remains.
namespace DLToolkit.Forms.Controls
{
    public static class FlowListView
    {
        // Nothing to register: no page shows a FlowListView.
        public static void Init()
        {
        }
    }
}
