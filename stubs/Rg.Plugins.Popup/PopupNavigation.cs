// Stand-in for Rg.Plugins.Popup (not served here): the stack of open popups, which send Appearing and Disappearing as they open and close.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Services
{
    public class PopupNavigation
    {
        private readonly List<PopupPage> stack = new List<PopupPage>();

        public static PopupNavigation Instance { get; } = new PopupNavigation();

        public IReadOnlyList<PopupPage> PopupStack => stack.ToArray();

        public Task PushAsync(PopupPage page, bool animate = true)
        {
            if (stack.Contains(page))
                throw new InvalidOperationException("The page is already in the popup stack.");
            stack.Add(page);
            // Parented to the application, as the pages of the navigation stack are, so alerts and resources reach it.
            if (page.Parent == null)
                page.Parent = Application.Current;
            page.SendAppearing();
            return Task.CompletedTask;
        }

        public Task PopAsync(bool animate = true)
        {
            if (stack.Count == 0)
                throw new InvalidOperationException("No popup is open.");
            var page = stack[stack.Count - 1];
            stack.RemoveAt(stack.Count - 1);
            Close(page);
            return Task.CompletedTask;
        }

        public Task PopAllAsync(bool animate = true)
        {
            if (stack.Count == 0)
                throw new InvalidOperationException("No popup is open.");
            var pages = stack.ToArray();
            stack.Clear();
            for (var i = pages.Length - 1; i >= 0; i--)
                Close(pages[i]);
            return Task.CompletedTask;
        }

        private static void Close(PopupPage page)
        {
            page.SendDisappearing();
            if (page.Parent == Application.Current)
                page.Parent = null;
        }
    }
}
