/*
 * Builds the Xamarin.Forms views for single package properties on the current-package page, for
 * three kinds of package details: product packages, postpaid packages and line/username packages.
 * Each HandleCustomPropertyData overload compares the property's Name against a fixed set of keys,
 * reads or combines values through GetPropertyValue, and returns a finished view. It returns null
 * when the key is not handled or the property is hidden for public administration users. Most
 * branches end in AddPropertyData, which maps text values, picks the info text and wraps value and
 * info in a placeholder from CreateDataPlaceHolder that ends in a separator. The TV and fixed-line
 * options add activate or deactivate tap targets whose commands are bound by name against the
 * inherited binding context.
 */
using System;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Domain.Packages;
using NORVARIO.SelfCare.App.Localization.Packages;
using Bravinor.A1.SelfCare.Model.Packages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NORVARIO.SelfCare.App.Extensions;
using FlyoutPage = Xamarin.Forms.FlyoutPage;
using NORVARIO.SelfCare.App.Models;
using NORVARIO.SelfCare.App.Helpers;

namespace NORVARIO.SelfCare.App.Views.Packages
{
	public partial class CurrentPackageDetails : CyvotorBaseContentPage
	{
		/// <summary>
		/// Handles the custom keys for product packages: the description, the EU disclaimer and the
		/// reference description; any other key returns null.
		/// </summary>
		View HandleCustomPropertyData(PropertyData propertyData, ProductPackage packageDetails)
		{
			if (propertyData.Name == "ShowDescription")
			{
				var propertyModel = GetPropertyValue("Description", packageDetails);
				// The description uses size 14 in the shadow style instead of the size 18 and
				// LabelNormal that the two-argument AddPropertyData overload applies.
				return AddPropertyData(propertyData, propertyModel, 14, "LabelNormalShadow");
			}

			if (propertyData.Name == "ShowEUDisclaimer")
			{
				// The disclaimer is fixed text rather than a package value, and it is shown in the
				// star label style.
				var propertyModel = new PropertyModel
				{
					Value =
						"* Informativni prikaz količin znotraj posameznega paketa, ki jih je možno uporabiti brez doplačila za storitve v EU/EEA gostovanju od dne 15. 6. 2017 dalje."
				};
				return AddPropertyData(propertyData, propertyModel, 14, "LabelNormalStar");

			}

			if(propertyData.Name == "ShowReferenceDesc")
			{
				var propertyModel = GetPropertyValue("ReferenceDesc", packageDetails);
				return AddPropertyData(propertyData, propertyModel, 14, "LabelNormalShadow");
			}
			return null;
		}

		/// <summary>
		/// Handles the postpaid keys in the order written; the first matching key builds and
		/// returns the view.
		/// </summary>
		View HandleCustomPropertyData(PropertyData propertyData, PostpaidPackageDetails packageDetails)
		{
			var package = packageDetails.PackageData;
			string propertyValue;

			if (propertyData.Name == "ShowCallsOwnNetCallsOtherMobileCallsOwnNet")
			{
				propertyValue = !string.IsNullOrEmpty(package.CallsOwnNet) ? package.CallsOwnNet : string.Empty;
				// A network suffix is added only when the three call values are not all equal.
				// With own "100", other "50" and fix "100", all three lines get a suffix. With all
				// three at "100", only the bare "100" is shown.
				if (package.CallsOwnNet != package.CallsOtherMobile || package.CallsOwnNet != package.CallsFix)
				{
					propertyValue += CurrentPackageDetailsResources.InOwnNetwork;
				}
				if (package.CallsOtherMobile != package.CallsOwnNet || package.CallsOtherMobile != package.CallsFix)
				{
					// The other-mobile and fixed-line values go on their own lines and are dropped
					// when empty. The own-network value always starts the text, even when it is
					// empty.
					propertyValue += !string.IsNullOrEmpty(package.CallsOtherMobile)
						? Environment.NewLine + package.CallsOtherMobile + CurrentPackageDetailsResources.InOtherNetworks
						: string.Empty;
				}
				if (package.CallsFix != package.CallsOwnNet || package.CallsFix != package.CallsOtherMobile)
				{
					propertyValue += !string.IsNullOrEmpty(package.CallsFix)
						? "\n" + package.CallsFix + CurrentPackageDetailsResources.InFixNetworks
						: string.Empty;
				}
				return AddPropertyData(propertyData, new PropertyModel { Value = propertyValue });
			}

			if (propertyData.Name == "ShowMoreInfo")
			{
				var propertyModel = GetPropertyValue("Description", packageDetails);
				return AddPropertyData(propertyData, propertyModel, 14, "LabelNormalShadow");
			}

			if (propertyData.Name == "ShowTariffFreeMessages")
			{
				// For public administration users the info text is overwritten on the passed
				// PropertyData object itself, so the change stays on that object after this call.
				if (XApp.UserProfile.IsPublicAdministrationUser)
				{
					propertyData.InfoText = CurrentPackageDetailsResources.IncludedSMSOnly;
				}
				return AddPropertyData(propertyData, GetPropertyValue(propertyData.PropertyName, packageDetails));
			}

			if (propertyData.Name == "ShowFreeMinutesSMSandMMS")
			{
				if (XApp.UserProfile.IsPublicAdministrationUser)
				{
					propertyData.InfoText = CurrentPackageDetailsResources.FreeMinutesSMSOnly;
					// AddPropertyData shows this alternative text in place of InfoText while the
					// EU regulation flag is set.
					propertyData.AlternativeInfoText = CurrentPackageDetailsResources.FreeMinutesSmsOnlyAlt;
				}
				
				return AddPropertyData(propertyData,
						GetPropertyValue(propertyData.PropertyName, packageDetails));
			}

			if (propertyData.Name == "ShowDataTransferSpeed"
				|| propertyData.Name == "ShowDataFullSpeedInInitialPeriod"
				|| propertyData.Name == "ShowDataLte"
				|| propertyData.Name == "ShowFreeUnitsEUSerbiaMacedonia"
				|| propertyData.Name == "ShowDataRoamingLimitedCostInEU"
				)
			{

				// These five data and roaming properties are not shown to public administration
				// users; returning null leaves them out.
				if (XApp.UserProfile.IsPublicAdministrationUser)
				{
					return null;
				}

				if (propertyData.Name == "ShowFreeUnitsEUSerbiaMacedonia")
				{
					var propertyModel = GetPropertyValue(propertyData.PropertyName, packageDetails);
					// Only plain-text values go through YnToLocalizedString; values of other text
					// types are passed on unchanged.
					if (propertyModel.TextType == TextType.Text)
					{
						propertyModel.Value = YnToLocalizedString(propertyModel.Value);
					}
					return AddPropertyData(propertyData, propertyModel);
				}

				return AddPropertyData(propertyData,
						GetPropertyValue(propertyData.PropertyName, packageDetails));
			}

			if (propertyData.Name == "ShowEUDisclaimer")
			{
				var propertyModel = new PropertyModel
				{
					Value =
						"* Informativni prikaz količin znotraj posameznega paketa, ki jih je možno uporabiti brez doplačila za storitve v EU/EEA gostovanju od dne 15. 6. 2017 dalje."
				};
				return AddPropertyData(propertyData, propertyModel, 14, "LabelNormalStar");
			}

			if (propertyData.Name == "ShowDataFreeAllowanceSelected")
			{
				var propertyModel = GetPropertyValue("DataFreeAllowanceSelected", packageDetails);
				return AddPropertyData(propertyData, propertyModel, 14, "LabelNormal", package.ForeignCountriesSelected);
			}

			if (propertyData.Name == "ShowReferenceDesc")
			{
				var propertyModel = GetPropertyValue("ReferenceDesc", packageDetails);
				return AddPropertyData(propertyData, propertyModel, 14, "LabelNormalShadow", package.ForeignCountriesSelected);
			}

			if (propertyData.Name == "ShowTariffFreeDataAndAllowanceEUMerged")
			{
				// Example: TariffFreeData "10 GB" and DataFreeAllowanceEU "5 GB" give "10 GB\nod
				// tega do 5 GB v EU/EEA". The value "0 MB" takes the shorter wording. When the EU
				// value is empty, only the tariff data is shown, and a null tariff value becomes
				// an empty string.
				var merged = package.TariffFreeData ?? "";
				if (!String.IsNullOrEmpty(package.DataFreeAllowanceEU))
				{
					merged = package.DataFreeAllowanceEU == "0 MB"
						? package.TariffFreeData + "\nod tega 0 MB v EU/EEA"
						: package.TariffFreeData + "\nod tega do " + package.DataFreeAllowanceEU + " v EU/EEA";
				}
				
				return AddPropertyData(propertyData, new PropertyModel { Value = merged });
			}

			return null;
		}

		/// <summary>
		/// Handles the line/username keys. TV and fixed-line options show either an activate link
		/// or the option data with a cross to deactivate it.
		/// </summary>
		View HandleCustomPropertyData(PropertyData propertyData, LineUsernamePackageDetails packageDetails)
		{
			var package = packageDetails.PackageData;
			PropertyModel propertyModel;

			if (propertyData.Name == "ShowInternetSpeed")
			{
				// Products fall back in order: actual speed, then nominal speed, then the DSL and
				// FTTH speeds on two lines. Non-products go straight to the DSL and FTTH pair.
				if (packageDetails.PackageData.IsProduct)
				{
					propertyModel = GetPropertyValue("InternetSpeedActual", packageDetails);
					if (String.IsNullOrEmpty(propertyModel.Value))
					{
						propertyModel = GetPropertyValue("InternetSpeed", packageDetails);
					}

					if (String.IsNullOrEmpty(propertyModel.Value))
					{
						propertyModel = new PropertyModel
						{
							Value =
								GetPropertyValue("InternetSpeedDsl", packageDetails).Value
								+ Environment.NewLine +
								GetPropertyValue("InternetSpeedFtth", packageDetails).Value
						};
					}
				}
				else
				{
					propertyModel = new PropertyModel
					{
						Value =
							GetPropertyValue("InternetSpeedDsl", packageDetails).Value
							+ Environment.NewLine +
							GetPropertyValue("InternetSpeedFtth", packageDetails).Value
					};
				}

				return AddPropertyData(propertyData, propertyModel);
			}

			if (propertyData.Name == "ShowMoreInfo")
			{
				propertyModel = GetPropertyValue("Description", packageDetails);
				return AddPropertyData(propertyData, propertyModel, 14, "LabelNormalShadow");
			}

			if (propertyData.Name == "ShowTvSchema")
			{

				// A dropped TV option shows OptionOff at size 20 with an Activate link bound to
				// ActivateTvCommand.
				if (packageDetails.PackageData.TvDropActive)
				{
					propertyModel = new PropertyModel
					{
						Value = CurrentPackageDetailsResources.OptionOff
					};

					var stackLayoutPropertyValue = this.AddPropertyData(propertyData, propertyModel, size: 20, labelStyle: "LabelNormalLight");
					// The first child of the placeholder is the value-and-info layout, because
					// AddPropertyData inserts it at index 0 ahead of the separator. This cast
					// depends on that order.
					var stackLayoutInner = ((StackLayout)stackLayoutPropertyValue.Children.First());
					stackLayoutInner.Children.Add(this.CreateActivationGesture("ActivateTvCommand"));
					return stackLayoutPropertyValue;
				}
				else
				{
					var dataPlaceHolder = CreateDataPlaceHolder();
					// InputTransparent with CascadeInputTransparent false makes the layout itself
					// pass taps through while its children, such as the schema link, still receive
					// them.
					var tvSchemaLinksStackLayout = new StackLayout { Spacing = 0, InputTransparent = true, CascadeInputTransparent = false };
					var tvSchemaText = CreateLabel(packageDetails.PackageData.TvSchema, size: 14, labelStyle: "LabelNormal");
					tvSchemaText.Margin = new Thickness(0, 8, 0, 0);
					var tvSchemaInfoText = CreateLabel(propertyData.InfoText, size: 14, labelStyle: "LabelNormalShadow");
					tvSchemaInfoText.Margin = new Thickness(0, 5, 0, 8);
					// Every insert goes to index 0, so the final order from top to bottom is the
					// schema text, then the link when a URL exists, then the info text.
					tvSchemaLinksStackLayout.Children.Insert(0, tvSchemaInfoText);

					if (!string.IsNullOrEmpty(packageDetails.PackageData.TvSchemaURL))
					{
						// With linkIsCommand false, the URL becomes the parameter of the bound
						// GoToUrlCommand.
						var tvSchemaUrl = CreateLink("Prikaži shemo", packageDetails.PackageData.TvSchemaURL, 14, "LabelNormal", "ArrowColor", 14, false);
						tvSchemaUrl.Margin = new Thickness(0, 5, 0, 0);
						tvSchemaLinksStackLayout.Children.Insert(0, tvSchemaUrl);
					}
					tvSchemaLinksStackLayout.Children.Insert(0, tvSchemaText);

					var tvSchemaGestureLayout = CreateDeactivationGesture("DeactivateTvCommand");
					// The content fills the whole AbsoluteLayout and is added after the cross
					// icon, so it lies above the cross. Its input transparency lets taps reach the
					// cross.
					tvSchemaGestureLayout.Children.Add(tvSchemaLinksStackLayout, new Rectangle(0, 0, 1, 1), AbsoluteLayoutFlags.All);

					dataPlaceHolder.Children.Insert(0, tvSchemaGestureLayout);

					return dataPlaceHolder;
				}
			}

			if (propertyData.Name == "ShowFixFreeMinutes")
			{
				if (packageDetails.PackageData.FixDropActive)
				{
					propertyModel = new PropertyModel
					{
						Value = CurrentPackageDetailsResources.OptionOff
					};
					var stackLayoutPropertyValue = this.AddPropertyData(propertyData, propertyModel, size: 20, labelStyle: "LabelNormalLight");
					var stackLayoutInner = ((StackLayout)stackLayoutPropertyValue.Children.First());
					stackLayoutInner.Children.Add(this.CreateActivationGesture("ActivateFixCommand"));
					return stackLayoutPropertyValue;
				}
				else
				{
					var dataPlaceHolder = CreateDataPlaceHolder();
					// Cascading is left at its default here, so the labels inside also ignore taps
					// and the whole area passes them to the cross beneath.
					var fixMinutesStackLayout = new StackLayout { Spacing = 0, InputTransparent = true };
					propertyModel = GetPropertyValue(propertyData.PropertyName, packageDetails);

					if (propertyModel.TextType == TextType.Text)
					{
						// Text values are mapped here because this path builds its label directly
						// instead of going through AddPropertyData.
						propertyModel.Value = GetMappedPropertyValue(propertyModel.Value);	
					}
					
					var fixMinutesText = CreateLabel(propertyModel.Value, propertyModel.TextType, size: 14, labelStyle: "LabelNormal");
					fixMinutesStackLayout.Children.Add(fixMinutesText);
					var fixMinutes = CreateLabel(propertyData.InfoText, size: 14, labelStyle: "LabelNormalShadow");
					fixMinutesStackLayout.Children.Add(fixMinutes);

					var fixMinutesGestureLayout = CreateDeactivationGesture("DeactivateFixCommand");
					fixMinutesGestureLayout.Children.Add(fixMinutesStackLayout, new Rectangle(0, 0, 1, 1), AbsoluteLayoutFlags.All);

					dataPlaceHolder.Children.Insert(0, fixMinutesGestureLayout);

					return dataPlaceHolder;
				}

			}

			if (propertyData.Name == "ShowEUDisclaimer")
			{
				var propertyModelEU = new PropertyModel
				{
					Value =
						"* Informativni prikaz količin znotraj posameznega paketa, ki jih je možno uporabiti brez doplačila za storitve v EU/EEA gostovanju od dne 15. 6. 2017 dalje."
				};
				return AddPropertyData(propertyData, propertyModelEU, 14, "LabelNormalStar");
			}


			return null;
		}

		/// <summary>
		/// Values that are not strings, null included, give an empty string, which later shows the
		/// NoData label. Strings are HTML-decoded, then &lt;br&gt; tags become newlines, then the
		/// result is mapped to a localized string; for example "a&amp;amp;b" becomes "a&amp;b"
		/// before mapping.
		/// </summary>
		private static string GetMappedPropertyValue(object propertyObject)
		{
			var output = string.Empty;
			if (propertyObject is string html)
			{
				output = MapStringToLocalizedString(HelperFunctions.ReplaceBRwithNewline(WebUtility.HtmlDecode(html)));
			}
		
			return output;
		}

		/// <summary>
		/// A two-argument call binds to this overload rather than the one with optional parameters,
		/// because C# prefers the candidate without omitted optional arguments.
		/// </summary>
		StackLayout AddPropertyData(PropertyData propertyData, PropertyModel propertyModel)
		{
			return AddPropertyData(propertyData, propertyModel, 18, "LabelNormal");
		}
		StackLayout AddPropertyData(PropertyData propertyData, PropertyModel propertyModel, int size = 18, string labelStyle = "LabelNormal", string dependantProperty = null)
		{
			// Only Text-type values are mapped; other types such as HTML keep their raw value for
			// CreateLabel.
			var propertyValue = propertyModel.TextType == TextType.Text ? GetMappedPropertyValue(propertyModel.Value) : propertyModel.Value;
			var dataPlaceHolder = CreateDataPlaceHolder();
			// The alternative info text is used only when the EU regulation flag is on and that
			// text is not empty.
			var propertyInfoText = (_euRegulationActive && !string.IsNullOrEmpty(propertyData.AlternativeInfoText))
				? propertyData.AlternativeInfoText : propertyData.InfoText;
			var propertyInfoValue = new Label
			{
				Style = (Style)Application.Current.Resources["LabelNormalShadow"],
				FontSize = 14,
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				HorizontalTextAlignment = TextAlignment.Center
			};
			// The info text must not be null. Any '*' switches the label to formatted text, so
			// that starred parts can be coloured.
			if (propertyInfoText.Contains("*"))
			{
				// The lookahead splits before each '*' and keeps the star with the piece that
				// follows it. "5 GB*in EU" becomes "5 GB" and "*in EU", and only the second piece
				// takes LabelStarColor.
				var array = Regex.Split(propertyInfoText, "(?=[*])");
				var fs = new FormattedString();
				foreach (var s in array)
				{
					Span span;
					if (!s.StartsWith("*"))
					{
						span = new Span { Text = s };
					}
					else
					{
						span = new Span() { Text = s };
						span.ForegroundColor = (Color)Application.Current.Resources["LabelStarColor"];
					}
					fs.Spans.Add(span);
				}
				propertyInfoValue.FormattedText = fs;
			}
			else
			{
				propertyInfoValue.Text = propertyInfoText;
			}
			var propertyLayout = new StackLayout { Spacing = 0, VerticalOptions = LayoutOptions.Center };
			
			// A value that is exactly "∞" is drawn with the infinity icon style instead of as
			// text.
			if (!string.IsNullOrEmpty(propertyValue) && propertyValue == "∞")
			{
				var propertyValueInfinity = new Label()
				{
					HorizontalOptions = LayoutOptions.Center,
					VerticalOptions = LayoutOptions.Center,
					Style = (Style)Application.Current.Resources["Icon_Infinity"]
				};
				// AttachDataToLayout arranges the value and info labels according to
				// InfoTextPosition.
				AttachDataToLayout(propertyValueInfinity, propertyInfoValue, propertyLayout, propertyData.InfoTextPosition);
			}
			else
			{
				var propertyValueLabel = this.CreateLabel(propertyValue, propertyModel.TextType, size: size, labelStyle: labelStyle);
				AttachDataToLayout(propertyValueLabel, propertyInfoValue, propertyLayout, propertyData.InfoTextPosition);
			}

			// Inserting at index 0 keeps the property content above the separator that
			// CreateDataPlaceHolder added first.
			dataPlaceHolder.Children.Insert(0, propertyLayout);
			return dataPlaceHolder;
		}

		/// <summary>
		/// Empty or null values show the localized NoData text in the requested style and size;
		/// anything else is rendered centered by UiHelpers.RenderTextData.
		/// </summary>
		View CreateLabel(string propertyValue, int size = 18, string labelStyle = "LabelNormal")
		{
			if (string.IsNullOrEmpty(propertyValue))
			{
				var noDataLabel = new Label
				{
					Text = CurrentPackageDetailsResources.NoData,
					Style = (Style)Application.Current.Resources[labelStyle],
					FontSize = size,
					HorizontalOptions = LayoutOptions.Center,
					VerticalOptions = LayoutOptions.Center,
					HorizontalTextAlignment = TextAlignment.Center
				};
				return noDataLabel;
			}
			else
			{
				return UiHelpers.RenderTextData(propertyValue, size, labelStyle, TextAlignment.Center);
			}	
		}

		/// <summary>
		/// Builds a centered link: the label with an optional arrow icon, and a 1-unit underline
		/// below them in the iconColor resource.
		/// </summary>
		StackLayout CreateLink(string linkName, string url, int size, string style, string iconColor, double iconSize, bool linkIsCommand = false)
		{
			TapGestureRecognizer tapAction;
			if (linkIsCommand)
			{
				// With linkIsCommand true, the url argument is used as the binding path of the
				// command to run, not as an address.
				tapAction = new TapGestureRecognizer().Bind(TapGestureRecognizer.CommandProperty, new Binding(url));
			}
			else
			{
				tapAction = new TapGestureRecognizer
				{
					CommandParameter = url
				}.Bind(TapGestureRecognizer.CommandProperty, new Binding("GoToUrlCommand"));

			}

			var stackLayoutInner = new StackLayout { Spacing = 0, VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.Center, Orientation = StackOrientation.Horizontal };
			stackLayoutInner.GestureRecognizers.Add(tapAction);
			stackLayoutInner.Children.Add(CreateLabel(linkName, size, style));
			if (!string.IsNullOrEmpty(iconColor))
			{
				stackLayoutInner.Children.Add(new Label
				{
					HorizontalOptions = LayoutOptions.Center,
					VerticalOptions = LayoutOptions.Center,
					Style = (Style)Application.Current.Resources["Icon_ArrowRight"],
					TextColor = (Color)Application.Current.Resources[iconColor],
					FontSize = iconSize,
					Margin = new Thickness(5, 0, 0, 0)
				});
			}

			var stackLayoutOuter = new StackLayout { Spacing = 0, VerticalOptions = LayoutOptions.Center, Orientation = StackOrientation.Vertical, HorizontalOptions = LayoutOptions.Center };
			stackLayoutOuter.Children.Add(stackLayoutInner);
			stackLayoutOuter.Children.Add(new BoxView() { BackgroundColor = (Color)Application.Current.Resources[iconColor], VerticalOptions = LayoutOptions.End, WidthRequest = stackLayoutInner.Width, HeightRequest = 1 });

			return stackLayoutOuter;
		}
		/// <summary>
		/// Works like the untyped overload, except that HTML values become a Label with TextType
		/// Html so the label renders the markup itself.
		/// </summary>
		View CreateLabel(string propertyValue, TextType textType, int size = 18, string labelStyle = "LabelNormal")
		{
			if (string.IsNullOrEmpty(propertyValue))
			{
				var noDataLabel = new Label
				{
					Text = CurrentPackageDetailsResources.NoData,
					Style = (Style)Application.Current.Resources[labelStyle],
					FontSize = size,
					HorizontalOptions = LayoutOptions.Center,
					VerticalOptions = LayoutOptions.Center,
					HorizontalTextAlignment = TextAlignment.Center
				};
				return noDataLabel;
			}

			if (textType == TextType.Html)
			{
				var textLabel = new Label
				{
					Text = propertyValue,
					Style = (Style)Application.Current.Resources[labelStyle],
					FontSize = size,
					HorizontalOptions = LayoutOptions.Center,
					VerticalOptions = LayoutOptions.Center,
					HorizontalTextAlignment = TextAlignment.Center,
					TextType = textType
				};
				return textLabel;
			}
			else
			{
				return UiHelpers.RenderTextData(propertyValue, size, labelStyle, TextAlignment.Center);
			}
		}

		StackLayout CreateDataPlaceHolder()
		{
			// Padding 10 on the sides, with the separator's margin of -10, makes the separator
			// span the full width.
			var dataPlaceHolder = new StackLayout { Spacing = 0, Padding = new Thickness(10, 15, 10, 0) };
			dataPlaceHolder.Children.Add(new BoxView
			{
				Style = (Style)Application.Current.Resources["SeparatorNoMargin"],
				VerticalOptions = LayoutOptions.End,
				HorizontalOptions = LayoutOptions.Fill,
				Margin = new Thickness(-10, 15, -10, 0)

			});
			return dataPlaceHolder;
		}

		AbsoluteLayout CreateDeactivationGesture(string commandName)
		{
			var featureActivationAInfo = new AbsoluteLayout();
			// A Rectangle of (1, 0, 30, 30) with PositionProportional places a 30 by 30 cross at
			// the top-right corner; tapping it runs the command bound under commandName.
			featureActivationAInfo.Children.Add(new StackLayout
			{
				Children =
				{
					new Label
					{
						Style = (Style)Application.Current.Resources["Icon_Cross"],
						FontSize = 12
					}
				},
				Margin = 5

			}.AddStackLayoutGestureRecognizer(
				new TapGestureRecognizer().Bind(TapGestureRecognizer.CommandProperty,
					new Binding(commandName))), new Rectangle(1, 0, 30, 30), AbsoluteLayoutFlags.PositionProportional);

			return featureActivationAInfo;
		}

		StackLayout CreateActivationGesture(string commandName)
		{
			// A horizontal "Activate" label with an arrow; tapping anywhere on it runs the command
			// bound under commandName.
			var featureActivationInfo = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				HorizontalOptions = LayoutOptions.Center,
				Margin = new Thickness(0, 5, 0, 0),
				Children =
				{
					new Label
					{
						Text = CurrentPackageDetailsResources.Label_Activate,
						Style = (Style)Application.Current.Resources["LabelNormalLink"]
					},
					new Label
					{
						Margin = new Thickness(5,0,0,0),
						Style = (Style)Application.Current.Resources["Icon_ArrowRight"],
						TextColor = (Color)Application.Current.Resources["ArrowLinkColor"],
						FontSize = 14
					}
				}
			}.AddStackLayoutGestureRecognizer(
				new TapGestureRecognizer().Bind(TapGestureRecognizer.CommandProperty,
					new Binding(commandName)));
			return featureActivationInfo;
		}
	}
}
