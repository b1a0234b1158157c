// Stand-in for Prism.Forms (not served here): written from this project's callers.
using System;
using System.Linq;
using System.Threading.Tasks;
using Prism.Navigation;
using Xamarin.Forms;

namespace Prism.Services
{
    /// <summary>
    /// Alerts and action sheets shown over the page the user sees.
    /// </summary>
    public interface IPageDialogService
    {
        /// <summary>
        /// An alert with one button.
        /// </summary>
        Task DisplayAlertAsync(string title, string message, string cancel);

        /// <summary>
        /// An alert with an accept and (if given) a cancel button; true when accept is pressed.
        /// </summary>
        Task<bool> DisplayAlertAsync(string title, string message, string accept, string cancel = null);

        /// <summary>
        /// An action sheet of the buttons; the pressed button's action runs.
        /// </summary>
        Task DisplayActionSheetAsync(string title, params IActionSheetButton[] buttons);
    }

    /// <summary>
    /// Alerts and action sheets through the displayed page's DisplayAlert / DisplayActionSheet.
    /// </summary>
    public class PageDialogService : IPageDialogService
    {
        /// <inheritdoc/>
        public Task DisplayAlertAsync(string title, string message, string cancel)
        {
            return GetDisplayedPage().DisplayAlert(title, message, cancel);
        }

        /// <inheritdoc/>
        public async Task<bool> DisplayAlertAsync(string title, string message, string accept, string cancel = null)
        {
            if (cancel == null)
            {
                await GetDisplayedPage().DisplayAlert(title, message, accept);
                return true;
            }

            return await GetDisplayedPage().DisplayAlert(title, message, accept, cancel);
        }

        /// <inheritdoc/>
        public async Task DisplayActionSheetAsync(string title, params IActionSheetButton[] buttons)
        {
            IActionSheetButton cancel = buttons.FirstOrDefault(button => button.IsCancel);
            IActionSheetButton destroy = buttons.FirstOrDefault(button => button.IsDestroy);
            string[] others = buttons.Where(button => !button.IsCancel && !button.IsDestroy).Select(button => button.Text).ToArray();

            string pressed = await GetDisplayedPage().DisplayActionSheet(title, cancel?.Text, destroy?.Text, others);
            buttons.FirstOrDefault(button => button.Text == pressed)?.PressButton();
        }

        private static Page GetDisplayedPage()
        {
            return PageNavigationService.GetDisplayedPage(Application.Current.MainPage);
        }
    }

    /// <summary>
    /// A button of an action sheet.
    /// </summary>
    public interface IActionSheetButton
    {
        /// <summary>
        /// The button's text.
        /// </summary>
        string Text { get; }

        /// <summary>
        /// Whether this is the sheet's cancel button.
        /// </summary>
        bool IsCancel { get; }

        /// <summary>
        /// Whether this is the sheet's destructive button.
        /// </summary>
        bool IsDestroy { get; }

        /// <summary>
        /// Runs the button's action.
        /// </summary>
        void PressButton();
    }

    /// <summary>
    /// An action sheet button that runs an action when pressed.
    /// </summary>
    public class ActionSheetButton : IActionSheetButton
    {
        private readonly Action _action;

        private ActionSheetButton(string text, Action action, bool isCancel, bool isDestroy)
        {
            Text = text;
            _action = action;
            IsCancel = isCancel;
            IsDestroy = isDestroy;
        }

        /// <inheritdoc/>
        public string Text { get; }

        /// <inheritdoc/>
        public bool IsCancel { get; }

        /// <inheritdoc/>
        public bool IsDestroy { get; }

        /// <inheritdoc/>
        public void PressButton()
        {
            _action?.Invoke();
        }

        /// <summary>
        /// An ordinary button.
        /// </summary>
        public static IActionSheetButton CreateButton(string text, Action action)
        {
            return new ActionSheetButton(text, action, false, false);
        }

        /// <summary>
        /// The cancel button.
        /// </summary>
        public static IActionSheetButton CreateCancelButton(string text, Action action)
        {
            return new ActionSheetButton(text, action, true, false);
        }
    }
}
