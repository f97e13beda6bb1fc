/*
 * Contract for a view: initialize, refresh, cyclically refresh and close.
 */
namespace AlriNo
{
    interface ISubForm
    {
        void InitializeViewData();
        void UpdateViewData();
        void CyclicUpdateViewData();
        void CloseView();
    }
}
