/*
 * Lets the user pick a light, dark or system app theme through a three-option radio group and
 * saves the choice as Settings.NightMode. The constructor maps the stored mode to an index in
 * lastSelectedIndex, then pushes -1 into RadioGroupSelectedIndex so the matching option switches
 * on. Later selections update lastSelectedIndex and re-evaluate SendData, which is enabled only
 * while that index differs from the stored mode. On Android it asks first, then stores the mode
 * and hands it to the platform ISystemEnvironment. Elsewhere it stores the mode at once and offers
 * a restart through PreLoginChecks when the visible theme no longer matches.
 */
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Localization.User;
using NORVARIO.SelfCare.App.Services;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.ViewModels.User
{
    public class ChangeAppThemeViewModel : ViewModelBase
    {
        private bool _lightThemeOption;
        private bool _darkThemeOption;
        private bool _systemOption;
        /// <summary>
        /// Initialised from XApp.SupportsDarkTheme, so the system option's visibility follows that
        /// flag from the start.
        /// </summary>
        private bool _systemOptionVisible = XApp.SupportsDarkTheme;
        private int _radioGroupSelectedIndex;
        private NightMode _lastNightMode;
        protected override string PageName { get; set; } = "Nastavitve aplikacijske teme";

        // UI
        public bool LightThemeOption
        {
            get => _lightThemeOption;
            set => SetProperty(ref _lightThemeOption, value);
        }
        public bool DarkThemeOption
        {
            get => _darkThemeOption;
            set => SetProperty(ref _darkThemeOption, value);
        }
        public bool SystemOption
        {
            get => _systemOption;
            set => SetProperty(ref _systemOption, value);
        }
        public bool SystemOptionVisible
        {
            get => _systemOptionVisible;
            set => SetProperty(ref _systemOptionVisible, value);
        }
        /// <summary>
        /// Index 0 is light, 1 is dark and 2 is system, the same mapping the constructor,
        /// SendData_CanExecute and SendData_ExecuteAsync use.
        /// </summary>
        public int RadioGroupSelectedIndex
        {
            get => _radioGroupSelectedIndex;
            set
            {
                // -1 is never stored. Instead it re-selects the option for lastSelectedIndex by
                // setting its bool, and any index other than 1 or 2 falls to light. Example:
                // stored mode System on a device without dark theme support gives
                // lastSelectedIndex 0, so -1 turns LightThemeOption on.
                if (value == -1)
                {
                    switch (lastSelectedIndex)
                    {
                        case 1: DarkThemeOption = true; break;
                        case 2: SystemOption = true; break;
                        default: LightThemeOption = true; break;
                    }
                }
                else
                    if (SetProperty(ref _radioGroupSelectedIndex, value))
                    {
                        // Only a real change records the index and refreshes SendData, so picking
                        // the already selected index does nothing.
                        lastSelectedIndex = value;
                        SendData.RaiseCanExecuteChanged();
                    }
            }
        }
        /// <summary>
        /// Holds the chosen option as 0, 1 or 2; the constructor always replaces the initial -1
        /// before it returns.
        /// </summary>
        int lastSelectedIndex = -1;

        public ChangeAppThemeViewModel(INavigationService navigationService, ISelfCareService selfCareService, IPageDialogService dialogService, ISelfCareAnalytics selfCareAnalytics, ILoggerService loggerService)
            : base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {
            _lastNightMode = Settings.NightMode;

            switch (Settings.NightMode)
            {
                case NightMode.Dark: lastSelectedIndex = 1; break;
                case NightMode.System: lastSelectedIndex = 2; break;
                case NightMode.Light:
                default: lastSelectedIndex = 0; break;
            }
            // System mode cannot be chosen without dark theme support, so the selection falls back
            // to light even though the stored mode stays System.
            if (XApp.SupportsDarkTheme == false && Settings.NightMode == NightMode.System)
                lastSelectedIndex = 0;

            // Must come after the index mapping above, because the -1 path reads lastSelectedIndex
            // to decide which option to switch on.
            RadioGroupSelectedIndex = -1;

            // metric logs
            _loggerService?.Trace("PageVisit", "ChangeAppTheme");
        }

        private DelegateCommand _sendData;
        /// <summary>
        /// Created lazily on first access and then reused, so later RaiseCanExecuteChanged calls
        /// reach the same instance callers received.
        /// </summary>
        public DelegateCommand SendData => _sendData ?? (_sendData = new DelegateCommand(SendData_ExecuteAsync, SendData_CanExecute));

        /// <summary>
        /// True only when the picked option differs from the stored mode. For example, index 1 with
        /// stored Light enables saving, while index 1 with stored Dark disables it.
        /// </summary>
        private bool SendData_CanExecute()
        {
            var ns = Settings.NightMode;
            return
                (lastSelectedIndex == 1 && ns != NightMode.Dark) ||
                (lastSelectedIndex == 2 && ns != NightMode.System) ||
                (lastSelectedIndex == 0 && ns != NightMode.Light);
        }

        private async void SendData_ExecuteAsync()
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                // The mode is saved and applied only when ShowDialogAsync returns true; otherwise
                // nothing changes.
                if (await ShowDialogAsync(Localization.CommonResources.TitleLogout, PreferencesResources.RestartAppThemeDialog, Localization.CommonResources.AlertButtonNo, Localization.CommonResources.AlertButtonYes))
                {
                    var systemEnvironment = DependencyService.Get<ISystemEnvironment>();
                    switch (lastSelectedIndex)
                    {
                        case 1:
                            Settings.NightMode = NightMode.Dark;
                            systemEnvironment.SetNightMode(NightMode.Dark);
                            break;
                        case 2:
                            Settings.NightMode = NightMode.System;
                            systemEnvironment.SetNightMode(NightMode.System);
                            break;
                        case 0:
                        default:
                            Settings.NightMode = NightMode.Light;
                            systemEnvironment.SetNightMode(NightMode.Light);
                            break;
                    }
                }
            }
            else
            {
                // Here the mode is saved before any prompt, so declining the restart dialog still
                // keeps the new setting. The dialog appears only when the theme currently shown
                // differs from the new choice. Otherwise SendData is re-evaluated, and it now
                // reports false because the selection matches the stored mode.
                switch (lastSelectedIndex)
                {
                    case 1:
                        Settings.NightMode = NightMode.Dark;
                        if (XApp.CurrentTheme == Theme.Light)
                        {
                            ResetAlertAsync();
                        } else
                        {
                            SendData.RaiseCanExecuteChanged();
                        }    
                        break;
                    case 2:
                        Settings.NightMode = NightMode.System;
                        // For system mode, the theme reported by UiHelpers.GetCurrentTheme is
                        // compared with XApp.CurrentTheme to decide whether a restart is offered.
                        if ((await UiHelpers.GetCurrentTheme()) != XApp.CurrentTheme)
                        {
                            ResetAlertAsync();
                        } else
                        {
                            SendData.RaiseCanExecuteChanged();
                        }
                        break;
                    case 0:
                    default:
                        Settings.NightMode = NightMode.Light;
                        if (XApp.CurrentTheme == Theme.Dark)
                        {
                            ResetAlertAsync();
                        } else
                        {
                            SendData.RaiseCanExecuteChanged();
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Runs as async void, so callers do not wait for it. When the dialog returns true, it
        /// pauses 100 ms and navigates to PreLoginChecks.
        /// </summary>
        public async void ResetAlertAsync()
        {
            var result = await ShowDialogAsync(Localization.CommonResources.TitleLogout, PreferencesResources.RestartAppThemeDialog, Localization.CommonResources.AlertButtonNo, Localization.CommonResources.AlertButtonYes);
            if (result)
            {
                await System.Threading.Tasks.Task.Delay(100);
                await _navigationService.NavigateAsync("PreLoginChecks", null, null, false);
            }
        }


    }
}
