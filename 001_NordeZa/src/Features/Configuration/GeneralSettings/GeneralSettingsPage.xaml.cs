/*
 * Settings page code-behind that fills the work list with a built item template, sends back
 * presses to the view model's home command, and reapplies the base page's dynamic margin on resize
 * and appearance.
 */
using NordeZa.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NordeZa.Features.Configuration.GeneralSettings
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GeneralSettingsPage : BasePage
    {
        public GeneralSettingsPage()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates workList.
            BindableLayout.SetItemTemplate(workList, CreateProcessItemTemplate());
        }

        protected override bool OnBackButtonPressed()
        {
            (BindingContext as GeneralSettingsViewModel).NavigateToHomeCommand.Execute(null);

            // Returning true consumes the press, so the default page pop does not also run.
            return true;
        }

        protected override async void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            // Reapplied here and on appearing so the margin follows every size change.
            areaAll.Margin = PageDynamicMargin;
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            areaAll.Margin = PageDynamicMargin;
        }
    }
}
