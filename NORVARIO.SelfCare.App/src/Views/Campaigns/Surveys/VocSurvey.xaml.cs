/*
 * Builds a survey page at runtime from XApp.VocSurvey and collects the user's answers into the
 * view model's UserAnswers.AnswerList. Each time the page appears, the page and the answer list
 * are cleared and rebuilt. Each question gets a header frame and an Answer entry keyed by its Id.
 * "QuestionScalableDIGI" questions get a number picker and "QuestionOpenDIGI" questions get a text
 * editor, and each control stores the question Id in ClassId. The change handlers use that ClassId
 * to find the matching Answer and write the control's value into its Message.
 */
using System;
using System.Linq;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Domain.VocSurvey;
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.ViewModels.Campaigns.Surveys;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.Campaigns.Surveys
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VocSurvey : CyvotorContentPage
    {
        /// <summary>
        /// Assigned in OnAppearing before rendering; the change handlers depend on it being set.
        /// </summary>
        private VocSurveyViewModel _model;
        private readonly Color _questionColor;
        private readonly Color _requiredColor;
        private readonly Style _defaultStyle;

        public VocSurvey()
        {
            InitializeComponent();

            // Resources are read once per page instance; a missing key makes the
            // ResourceDictionary indexer throw during construction.
            _defaultStyle = (Style)Application.Current.Resources["LabelNormal"];
            _requiredColor = (Color)Application.Current.Resources["BulletMainColor"];
            _questionColor = (Color)Application.Current.Resources["FrameOutlineLightColor"];
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            viewModelBase.OnAppearing();
            // The cast throws if the page is bound to any other view model type.
            _model = (VocSurveyViewModel)viewModelBase;
            // Runs on every appearance, so returning to the page rebuilds the controls and resets
            // the collected answers.
            RenderVocSurvey();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            viewModelBase.OnDisappearing();
        }

        /// <summary>
        /// Parent.Parent is the outer StackLayout built in RenderOpenDigi that wraps the editor's
        /// inner layout, so focus tints that outer box; OnUnfocused restores the EntryMainColor it
        /// was created with.
        /// </summary>
        private void TextEditor_OnFocused(object sender, FocusEventArgs e)
        {
            ((StackLayout)((Editor)sender).Parent.Parent).BackgroundColor = (Color)Application.Current.Resources["EntryFocusColor"];
        }

        private void TextEditor_OnUnfocused(object sender, FocusEventArgs e)
        {
            ((StackLayout)((Editor)sender).Parent.Parent).BackgroundColor = (Color)Application.Current.Resources["EntryMainColor"];
        }

        private void TextEditor_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            var editor = sender as Editor;
            // Each editor's answer is added by RenderQuestionFrame in the same render pass, so
            // First finds it; with duplicate question Ids it updates the earliest matching entry.
            if (editor != null)
                _model.UserAnswers.AnswerList.First(o => o.Id.ToString() == editor.ClassId).Message = editor.Text;
        }

        private void Picker_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            var editor = sender as Picker;
            if (editor != null)
                _model.UserAnswers.AnswerList.First(o => o.Id.ToString() == editor.ClassId).Message = (string)editor.SelectedItem;
        }

        private void RenderVocSurvey()
        {
            var vocSurvey = XApp.VocSurvey;
            // With no survey or no questions, any previously rendered content and answers are left
            // as they were.
            if (vocSurvey == null || !vocSurvey.Questions.Any())
                return;

            MainContent.Children.Clear();
            // Clearing here keeps the answer list in step with the controls about to be created.
            _model.UserAnswers.AnswerList.Clear();

            foreach (var question in vocSurvey.Questions)
            {
                // Questions of any other type get no control and no Answer entry.
                switch (question.Type)
                {
                    case "QuestionScalableDIGI":
                        MainContent.Children.Add(RenderScalableDigi(question));
                        break;
                    case "QuestionOpenDIGI":
                        MainContent.Children.Add(RenderOpenDigi(question));
                        break;
                }
            }
        }

        private Frame RenderQuestionFrame(Question question)
        {
            // Registers the answer in question order; it counts as required only when
            // OptionsRequired is exactly 1.
            _model.UserAnswers.AnswerList.Add(new Answer() { Id = question.Id, IsRequired = question.Options.OptionsRequired == 1 });

            var questionFrame = new Frame
            {
                CornerRadius = 6.0f,
                Padding = new Thickness(1),
                BorderColor = _questionColor,
                BackgroundColor = _questionColor,
                Content = new StackLayout
                {
                    Spacing = 0,
                    Padding = new Thickness(5),
                    Children =
                    {
                        new Label
                        {
                            Style = _defaultStyle,
                            FontSize = 14,
                            FormattedText = new FormattedString
                            {
                                Spans =
                                {
                                    new Span { Text = question.Language.Text },
                                    new Span { Text = question.Options.OptionsRequired == 1 ? " *" : string.Empty, TextColor = _requiredColor }
                                }
                            }
                        }
                    }
                }
            };

            return questionFrame;
        }

        private StackLayout RenderOpenDigi(Question question)
        {
            var editor = new Editor
            {
                ClassId = $"{question.Id}",
                Style = (Style)Application.Current.Resources["TextEditor"],
                Keyboard = Keyboard.Chat,
                HeightRequest = 170,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Placeholder = "tvoj odgovor...",
                Behaviors =
                {
                    new EditorMaxLengthBehavior
                    {
                        // Caps the open answer at 300 characters through the behavior.
                        MaxLength = 300
                    }
                }
            };
            editor.Focused += TextEditor_OnFocused;
            editor.Unfocused += TextEditor_OnUnfocused;
            // Every keystroke writes the whole current text into the answer's Message.
            editor.TextChanged += TextEditor_OnTextChanged;

            var stackLayout = new StackLayout
            {
                Margin = new Thickness(0, 5),
                Spacing = 0,
                Children =
                {
                    RenderQuestionFrame(question),
                    new StackLayout
                    {
                        Style = (Style)Application.Current.Resources["OuterFrame"],
                        BackgroundColor = (Color)Application.Current.Resources["EntryMainColor"],
                        Margin = new Thickness(2, 20, 2, 0),
                        Children =
                        {
                            new StackLayout
                            {
                                Style = (Style)Application.Current.Resources["InnerFrameUserFeedback"],
                                Children = { editor }
                            }
                        }
                    }
                }
            };

            return stackLayout;
        }

        private StackLayout RenderScalableDigi(Question question)
        {
            var picker = new Picker
            {
                ClassId = $"{question.Id}",
                Title = "tvoja ocena",
                SelectedIndex = -1,
                ItemsSource = Enumerable.Range(question.Options?.StartFrom0 != 1 ? 1 : 0, (int)(question.Options?.Number ?? 0)).Select(o => o.ToString()).ToList()
            };
            // The handler is attached after the initializer, so setting SelectedIndex to -1 there
            // never reaches it, and the answer stays unset until the user picks a value.
            picker.SelectedIndexChanged += Picker_OnSelectedIndexChanged;

            var stackLayout = new StackLayout
            {
                Margin = new Thickness(0, 5),
                Spacing = 0,
                Children =
                {
                    RenderQuestionFrame(question),
                    picker
                }
            };
            return stackLayout;
        }

        public override bool CyvotorBackPressed()
        {
            // Hands back navigation to the view model's ReturnToLanding and reports false to the
            // caller.
            viewModelBase.ReturnToLanding();
            return false;
        }
    }
}
