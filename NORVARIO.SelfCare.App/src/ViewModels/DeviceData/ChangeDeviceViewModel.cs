/*
 * Runs the device-change page. On navigation it loads the manufacturer list. Picking a
 * manufacturer loads that manufacturer's models, and picking a model enables the confirm command,
 * which sends the model's Id to the service. The two Selected setters keep each item's IsSelected
 * flag in step and reset the model whenever the manufacturer changes. As a result IsModelSelected,
 * which ConfirmDeviceChange observes, is true only after a model is chosen under the current
 * manufacturer. Loaded lists are announced through ManufacturersDataReadyEvent and
 * DevicesDataReadyEvent, and the two dropdown flags are toggled so that opening one closes the
 * other.
 */
using NORVARIO.SelfCare.App.Domain.Devices;
using NORVARIO.SelfCare.App.Services;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NORVARIO.SelfCare.App.ViewModels.DeviceData
{
    public class ChangeDeviceViewModel : ViewModelBase
    {
        Manufacturer _selectedManufacturer;


        bool _isManufacturerOpen;
        bool _isModelOpen;
        DeviceModel _selectedModel;

        List<Manufacturer> _manufacturers;
        List<DeviceModel> _models;
        bool _isModelButtonEnabled;
        bool _isModelSelected;

        public Manufacturer SelectedManufacturer
        {
            get { return _selectedManufacturer; }
            set
            {
                //This occurs when user closed dialog for choosing manufacturer. Values of SelectedManufacturer and SelectedModel should be reset.
                if (value == null)
                {
                    // The model is cleared through its property, so IsModelSelected is reset as well.
                    _selectedManufacturer = null;
                    SelectedModel = null;
                    RaisePropertyChanged(nameof(SelectedManufacturer));
                }
                else
                {
                    //This occurs when user selects a manufacturer.
                    if (_selectedManufacturer != value)
                    {
                        // The previous manufacturer is unmarked before the new one is marked, so
                        // only the current choice carries IsSelected.
                        if (_selectedManufacturer != null)
                            _selectedManufacturer.IsSelected = false;
                        value.IsSelected = true;
                        // The field must be assigned before GetDeviceModels runs, because that
                        // method reads SelectedManufacturer.Name for its request and clears
                        // SelectedModel before its first await.
                        _selectedManufacturer = value;
                        // GetDeviceModels is async void, so the setter returns while the models
                        // request is still pending.
                        GetDeviceModels();
                        RaisePropertyChanged(nameof(SelectedManufacturer));
                    }
                }
            }

        }

        public DeviceModel SelectedModel
        {
            get { return _selectedModel; }
            set
            {
                //This occurs when user closed dialog for choosing model. Values of SelectedModel should be reset and DevieceModels should stay unchanged.
                if (value == null)
                {
                    _selectedModel = null;
                    // Clearing the flag makes ConfirmDeviceChange report that it cannot execute,
                    // because the command observes IsModelSelected.
                    IsModelSelected = false;
                    RaisePropertyChanged(nameof(SelectedModel));
                }
                else
                {
                    //This occurs when user selects a model.
                    if (_selectedModel != value)
                    {
                        if (_selectedModel != null)
                            _selectedModel.IsSelected = false;
                        value.IsSelected = true;
                        _selectedModel = value;
                        // Setting this re-evaluates ConfirmDeviceChange through ObservesCanExecute
                        // and enables confirmation.
                        IsModelSelected = true;
                        RaisePropertyChanged(nameof(SelectedModel));
                    }
                }              
            }
        }

        public bool IsManufacturerOpen
        {
            get { return _isManufacturerOpen; }
            set { SetProperty(ref _isManufacturerOpen, value); }
        }

        public bool IsModelOpen
        {
            get { return _isModelOpen; }
            set { SetProperty(ref _isModelOpen, value); }
        }

        public List<Manufacturer> Manufacturers
        {
            get { return _manufacturers; }
            set { SetProperty(ref _manufacturers, value); }
        }

        public List<DeviceModel> DeviceModels
        {
            get { return _models; }
            set { SetProperty(ref _models, value); }
        }

        public bool IsModelButtonEnabled
        {
            get { return _isModelButtonEnabled; }
            set { SetProperty(ref _isModelButtonEnabled, value); }
        }

        public bool IsModelSelected
        {
            get { return _isModelSelected; }
            set { SetProperty(ref _isModelSelected, value); }
        }

        public DelegateCommand ToggleManufacturerCommand { get; }
        public DelegateCommand ToggleModelCommand { get; }
        public DelegateCommand ConfirmDeviceChange { get; }

        /// <summary>
        /// Screen name that SetActiveScreen in the base class reports to analytics.
        /// </summary>
        protected override string PageName { get; set; } = "Spremeni napravo";

        public ChangeDeviceViewModel(
            INavigationService navigationService,
            ISelfCareService selfCareService,
            IPageDialogService dialogService,
            ISelfCareAnalytics selfCareAnalytics,
        ILoggerService loggerService) : base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {
            _loggerService.Trace("PageVisit", "ChangeDevice");

            ToggleManufacturerCommand = new DelegateCommand(ToggleManufacturerCommand_Execute);
            // Its CanExecute is decided by ToggleModelCommand_CanExecute from the loaded
            // DeviceModels.
            ToggleModelCommand = new DelegateCommand(ToggleModelCommand_Execute, ToggleModelCommand_CanExecute);
            // ObservesCanExecute ties the command's CanExecute to IsModelSelected and re-queries
            // it whenever that property raises PropertyChanged.
            ConfirmDeviceChange = new DelegateCommand(ConfirmDeviceChange_Execute)
                .ObservesCanExecute(() => IsModelSelected);
        }

        public void OnCyvotorNavigatedTo()
        {
            // GetData is async void, so this returns before the manufacturers arrive.
            GetData();
        }

        private async void ConfirmDeviceChange_Execute()
        {
            _loggerService.Trace("PageAction", "[Page:ChangeDevice] ConfirmDeviceChange_Execute");
            // A model is needed here. The command is enabled only while IsModelSelected is true,
            // and the SelectedModel setter sets that flag together with _selectedModel.
            var response = await _selfCareService.PutDeviceAsync(_selectedModel.Id);
            // Progress is hidden as soon as the service answers, before the page-activity check,
            // so it does not stay on after the user has left.
            ShowProgress = false;

            _loggerService.Trace("PageAction", $"[Page:ChangeDevice] [DeviceChange: ID={_selectedModel.Id}]");

            if (!IsActive) return; // We don't need the response anymore, user left the page

            // Success and error both end on the MyDevice menu entry. On error the dialog is shown
            // first because showDialogOnError is true.
            await ProcessResponse(response, onErrorNavigateTo: NavigateToPhoneData, onSuccess: async result => { await NavigateToPhoneData(); }, showDialogOnError: true);
        }

        private async Task NavigateToPhoneData()
        {
            await Task.Yield();
            // Navigation is done by publishing MyDevice on MenuItemSelectedEvent, which leaves the
            // page switch to that event's subscriber.
            _eventAggregator.GetEvent<MenuItemSelectedEvent>().Publish("MyDevice");
        }

        private bool ToggleModelCommand_CanExecute()
        {
            // True only when a non-empty model list is loaded. For example, it is false before any
            // manufacturer is chosen, while DeviceModels is null.
            return DeviceModels != null && DeviceModels.Any();
        }

        private void ToggleModelCommand_Execute()
        {
            IsModelOpen = !IsModelOpen;
            // Toggling the model list always closes the manufacturer list, so these commands never
            // leave both dropdowns open.
            IsManufacturerOpen = false;
        }

        private void ToggleManufacturerCommand_Execute()
        {
            IsManufacturerOpen = !IsManufacturerOpen;
            // Mirror of ToggleModelCommand_Execute: toggling the manufacturer list always closes
            // the model list.
            IsModelOpen = false;
        }

        private async void GetDeviceModels()
        {
            ShowProgress = true;

            _loggerService.Trace("PageAction", "[Page:ChangeDevice] GetDeviceModels");

            // Clearing the model first also clears IsModelSelected, so the confirm command is
            // disabled while the new list loads.
            SelectedModel = null;

            var response = await _selfCareService.GetDeviceModelsAsync(SelectedManufacturer.Name);
            await ProcessResponse(
                response,
                onEmptyResult: async result =>
                {
                    // Returning false passes a non-empty list on to onSuccess. Only a null or
                    // empty list is handled here.
                    if (result != null && result.Any()) return false;
                    
                    await NoDataAlert();
                    DeviceModels = null;
                    IsModelButtonEnabled = false;
                    ShowProgress = false;

                    // The ready event is published on the empty, success and error outcomes alike.
                    _eventAggregator.GetEvent<DevicesDataReadyEvent>().Publish();
                    // True tells ProcessResponse that the result is handled, so onSuccess is
                    // skipped.
                    return true;
                },
                onSuccess: result =>
                {
                    var models = new List<DeviceModel>();
                    // Each service item becomes a DeviceModel that takes its Model text as Name
                    // and keeps its Id. For example, two items give a two-entry list, and the
                    // model button is enabled.
                    foreach (var dm in result)
                    {
                        models.Add(new DeviceModel()
                        {
                            Name = dm.Model,
                            Id = dm.Id
                        });
                    }

                    DeviceModels = models;
                    IsModelButtonEnabled = true;

                    _eventAggregator.GetEvent<DevicesDataReadyEvent>().Publish();
                },
                onErrorAnalytics: () => 
                {
                    // Runs after the error dialog. No navigation follows, so the user stays on the
                    // page with the model list cleared and the model button disabled.
                    DeviceModels = null;
                    ShowProgress = false;
                    IsModelButtonEnabled = false;

                    _eventAggregator.GetEvent<DevicesDataReadyEvent>().Publish();
                }, showDialogOnError: true);
        }

        private async void GetData()
        {
            ShowProgress = true;

            _loggerService.Trace("PageAction", "[Page:ChangeDevice] GetData");

            var response = await _selfCareService.GetDeviceManufacturersAsync();
            // A failed manufacturers request shows the error dialog and then goes back through
            // NavigateBack.
            await ProcessResponse(
                response,
                onErrorNavigateTo: NavigateBack,
                onEmptyResult: async result =>
                {
                    // A null or empty manufacturer list shows the no-data alert and also leaves
                    // the page.
                    if (result != null && result.Any()) return false;

                    await NoDataAlert();
                    await NavigateBack();
                    return true;
                },
                onSuccess: result =>
                {
                    var manufacturers = new List<Manufacturer>();
                    // Each returned name string becomes one Manufacturer. For example, three names
                    // give three entries, after which ManufacturersDataReadyEvent is published.
                    foreach (var manufacturer in result)
                    {
                        manufacturers.Add(new Manufacturer()
                        {
                            Name = manufacturer
                        });
                    }

                    Manufacturers = manufacturers;
                    _eventAggregator.GetEvent<ManufacturersDataReadyEvent>().Publish();
                }, showDialogOnError: true);
        }
    }
}
