using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Windows.Input;
using NORVARIO.SelfCare.App.CustomControls;
using Xamarin.Forms;

namespace SelfCare.Host
{
    /// <summary>
    /// Reads the app's current page as text and acts on its elements the way a finger would. Call on the UI loop.
    /// </summary>
    public static class Screen
    {
        private static readonly List<Element> _numbered = new List<Element>();

        /// <summary>
        /// The page in front: the top modal page, else the main page, through flyout, navigation and tabbed pages.
        /// </summary>
        public static Page CurrentPage()
        {
            Page page = Application.Current?.MainPage;
            if (page == null)
            {
                return null;
            }
            Page modal = page.Navigation.ModalStack.LastOrDefault();
            return Inner(modal ?? page);
        }

        /// <summary>
        /// The flyout of the main page when it is open and no modal page stands over it, else null.
        /// </summary>
        public static Page OpenFlyout()
        {
            return Application.Current?.MainPage is FlyoutPage flyout && flyout.IsPresented && flyout.Navigation.ModalStack.Count == 0 ? flyout.Flyout : null;
        }

        private static Page Inner(Page page)
        {
            while (true)
            {
                switch (page)
                {
                    case FlyoutPage flyout when flyout.Detail != null:
                        page = flyout.Detail;
                        break;
                    case NavigationPage navigation when navigation.CurrentPage != null:
                        page = navigation.CurrentPage;
                        break;
                    case TabbedPage tabbed when tabbed.CurrentPage != null:
                        page = tabbed.CurrentPage;
                        break;
                    case CarouselPage carousel when carousel.CurrentPage != null:
                        page = carousel.CurrentPage;
                        break;
                    default:
                        return page;
                }
            }
        }

        /// <summary>
        /// The page as text: title, toolbar items (its own and those of the pages holding it), then its visible elements
        /// in order, one a line, each numbered for Find ("#N"); with more, the numbers go on from the last render.
        /// </summary>
        public static string Render(Page page, bool more = false)
        {
            if (!more)
            {
                _numbered.Clear();
            }
            StringBuilder text = new StringBuilder();
            text.AppendLine($"=== {page.GetType().Name}{(string.IsNullOrEmpty(page.Title) ? string.Empty : " — " + page.Title)}");
            Dictionary<Element, string> names = Names(page);
            foreach (ToolbarItem item in ToolbarItems(page))
            {
                text.AppendLine($"  {Number(item)}[toolbar] {ToolbarName(item)}");
            }
            if (page is ContentPage content && content.Content != null)
            {
                Walk(content.Content, 1, names, text);
            }
            else
            {
                foreach (Element child in Children(page))
                {
                    Walk(child, 1, names, text);
                }
            }
            return text.ToString().TrimEnd();
        }

        private static void Walk(Element element, int depth, Dictionary<Element, string> names, StringBuilder text)
        {
            if (element is VisualElement visual && !visual.IsVisible)
            {
                return;
            }
            string pad = new string(' ', depth * 2);
            string name = names.TryGetValue(element, out string n) ? n + " " : string.Empty;
            string tap = Tappable(element) ? " [tap]" : string.Empty;
            switch (element)
            {
                case Label label:
                    string labelText = LabelText(label);
                    if (!string.IsNullOrWhiteSpace(labelText) || name.Length > 0)
                    {
                        text.AppendLine($"{pad}{Number(element)}label {name}\"{labelText}\"{tap}");
                    }
                    return;
                case Entry entry:
                    text.AppendLine($"{pad}{Number(element)}entry {name}\"{(entry.IsPassword && !string.IsNullOrEmpty(entry.Text) ? new string('*', entry.Text.Length) : entry.Text)}\" ({entry.Placeholder}){(entry.IsEnabled ? string.Empty : " disabled")}");
                    return;
                case Editor editor:
                    text.AppendLine($"{pad}{Number(element)}editor {name}\"{editor.Text}\" ({editor.Placeholder})");
                    return;
                case SearchBar search:
                    text.AppendLine($"{pad}{Number(element)}search {name}\"{search.Text}\" ({search.Placeholder})");
                    return;
                case Button button:
                    text.AppendLine($"{pad}{Number(element)}button {name}\"{button.Text}\"{(button.IsEnabled ? string.Empty : " disabled")}");
                    return;
                case ImageButton imageButton:
                    text.AppendLine($"{pad}{Number(element)}button {name}(image){(imageButton.IsEnabled ? string.Empty : " disabled")}");
                    return;
                case Switch toggle:
                    text.AppendLine($"{pad}{Number(element)}switch {name}{(toggle.IsToggled ? "on" : "off")}");
                    return;
                case CheckBox check:
                    text.AppendLine($"{pad}{Number(element)}checkbox {name}[{(check.IsChecked ? "x" : " ")}]");
                    return;
                case Picker picker:
                    text.AppendLine($"{pad}{Number(element)}picker {name}\"{picker.SelectedItem}\" ({picker.Title}): {string.Join(" | ", PickerItems(picker))}");
                    return;
                case DatePicker date:
                    text.AppendLine($"{pad}{Number(element)}date {name}{date.Date:dd.MM.yyyy}");
                    return;
                case WebView web:
                    text.AppendLine($"{pad}{Number(element)}webview {name}{(web.Source as UrlWebViewSource)?.Url}");
                    return;
                case ListView list:
                    text.AppendLine($"{pad}{Number(element)}list {name}");
                    int row = 0;
                    foreach (object item in Items(list.ItemsSource, list.IsGroupingEnabled))
                    {
                        text.AppendLine($"{pad}  [{row++}] {RowText(list.ItemTemplate, list, item)}");
                    }
                    return;
                case CollectionView collection:
                    text.AppendLine($"{pad}{Number(element)}list {name}");
                    int index = 0;
                    foreach (object item in Items(collection.ItemsSource, collection.IsGrouped))
                    {
                        text.AppendLine($"{pad}  [{index++}] {RowText(collection.ItemTemplate, collection, item)}");
                    }
                    if (index == 0 && collection.EmptyView != null)
                    {
                        // The platform shows the empty view in place of the rows, bound as the list is.
                        View empty = collection.EmptyView as View;
                        if (empty != null)
                        {
                            empty.BindingContext = collection.BindingContext;
                        }
                        text.AppendLine($"{pad}  (empty) {(empty == null ? collection.EmptyView.ToString() : string.Join(" | ", new[] { empty }.Concat(Descendants(empty)).Where(e => !(e is VisualElement v && !v.IsVisible)).Select(ElementText).Where(t => !string.IsNullOrWhiteSpace(t))))}");
                    }
                    return;
            }
            string box = BoxText(element, name);
            if (box != null)
            {
                string label = element.GetType().GetProperty("Text")?.GetValue(element) as string;
                text.AppendLine($"{pad}{Number(element)}{box} {label}".TrimEnd());
                return;
            }
            // A tappable area that holds fields or buttons (a scroll view that closes a list on tap) shows its content;
            // one that holds a radio button or check box (a row of choices) shows its state too.
            string inner = AreaText(element);
            if (inner != null)
            {
                string state = Descendants(element).Where(e => !(e is VisualElement v && !v.IsVisible)).Select(e => BoxText(e, string.Empty)).FirstOrDefault(b => b != null);
                text.AppendLine((inner.Length > 0 ? $"{pad}{Number(element)}tap {name}\"{inner}\"" : $"{pad}{Number(element)}tap {name}({element.GetType().Name})") + (state == null ? string.Empty : " " + state));
                return;
            }
            foreach (Element child in Children(element))
            {
                Walk(child, depth, names, text);
            }
        }

        /// <summary>
        /// An element of the open flyout (in front), else of the page, else of the closed flyout, by its number in the last
        /// render ("#N"), by x:Name, else by its text (a tap area by the text Render shows for it); null when none.
        /// </summary>
        public static Element Find(Page page, string nameOrText)
        {
            if (nameOrText.StartsWith("#") && int.TryParse(nameOrText.Substring(1), out int number))
            {
                return number > 0 && number <= _numbered.Count ? _numbered[number - 1] : null;
            }
            foreach (Page root in new[] { OpenFlyout(), page, Application.Current?.MainPage as FlyoutPage is FlyoutPage f ? f.Flyout : null }.Where(p => p != null))
            {
                KeyValuePair<Element, string> named = Names(root).FirstOrDefault(p => string.Equals(p.Value, nameOrText, StringComparison.OrdinalIgnoreCase) && Showing(p.Key, root));
                if (named.Key != null)
                {
                    return named.Key;
                }
                foreach (ToolbarItem item in ToolbarItems(root))
                {
                    if (string.Equals(ToolbarName(item), nameOrText, StringComparison.OrdinalIgnoreCase))
                    {
                        return item;
                    }
                }
                Element byText = Descendants(root).FirstOrDefault(e => Showing(e, root)
                    && string.Equals((ElementText(e) ?? AreaText(e))?.Trim(), nameOrText, StringComparison.OrdinalIgnoreCase));
                if (byText != null)
                {
                    return byText;
                }
            }
            // Only when no element anywhere has exactly that name or text: one whose text contains it.
            foreach (Page root in new[] { OpenFlyout(), page, Application.Current?.MainPage as FlyoutPage is FlyoutPage f ? f.Flyout : null }.Where(p => p != null))
            {
                Element containing = Descendants(root).FirstOrDefault(e => Showing(e, root) && ElementText(e)?.IndexOf(nameOrText, StringComparison.OrdinalIgnoreCase) >= 0);
                if (containing != null)
                {
                    return containing;
                }
            }
            return null;
        }

        /// <summary>
        /// A list of the open flyout or the page with a row whose text contains the text; the row index is returned
        /// through row.
        /// </summary>
        public static Element FindRow(Page page, string text, out int row)
        {
            foreach (Page root in new[] { OpenFlyout(), page }.Where(p => p != null))
            {
                foreach (Element element in Descendants(root))
                {
                    List<object> items = element is ListView list ? Items(list.ItemsSource, list.IsGroupingEnabled).ToList()
                        : element is CollectionView collection ? Items(collection.ItemsSource, collection.IsGrouped).ToList() : null;
                    if (items == null)
                    {
                        continue;
                    }
                    DataTemplate template = element is ListView l ? l.ItemTemplate : ((CollectionView)element).ItemTemplate;
                    for (int i = 0; i < items.Count; i++)
                    {
                        if (RowText(template, element, items[i]).IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            row = i;
                            return element;
                        }
                    }
                }
            }
            row = -1;
            return null;
        }

        /// <summary>
        /// Taps an element: a button's click, a toolbar or menu item, the tap gesture of the element or of the nearest
        /// element around it, else the first button inside it; of a label's links, the one with the text first. Returns false
        /// when nothing there takes a tap.
        /// </summary>
        public static bool Tap(Element element, string text = null)
        {
            switch (element)
            {
                case Button button:
                    if (!button.IsEnabled)
                    {
                        return false;
                    }
                    ((IButtonController)button).SendClicked();
                    return true;
                case ImageButton imageButton:
                    ((IButtonController)imageButton).SendClicked();
                    return true;
                case MenuItem menuItem:
                    ((IMenuItemController)menuItem).Activate();
                    return true;
                case Label label when label.FormattedText != null:
                    foreach (Span span in label.FormattedText.Spans.OrderBy(s => !string.Equals(s.Text, text, StringComparison.OrdinalIgnoreCase)))
                    {
                        if (SendTaps(span.GestureRecognizers, label))
                        {
                            return true;
                        }
                    }
                    break;
            }
            // A control built around a button (a layout holding it) takes the tap on that button, not on an area around it.
            Button inner = element is View own && own.GestureRecognizers.Count == 0 ? Descendants(element).OfType<Button>().FirstOrDefault() : null;
            if (inner != null)
            {
                return Tap(inner);
            }
            for (Element current = element; current != null; current = current.Parent)
            {
                if (current is View view && SendTaps(view.GestureRecognizers, view))
                {
                    return true;
                }
                if (current != element && (current is Button || current is ImageButton))
                {
                    return Tap(current);
                }
            }
            return false;
        }

        /// <summary>
        /// Loads the page the web view opened, as the phone's browser does, and hands the web view what the page's script
        /// would (invokeCSharpAction with the action it names and the result the page prints). Returns that message, else
        /// null when the page hands nothing.
        /// </summary>
        public static string LoadWebPage(MiberenHybridWebView web)
        {
            using (HttpClient http = new HttpClient())
            {
                string html = http.GetStringAsync(((UrlWebViewSource)web.Source).Url).Result;
                Match action = Regex.Match(html, @"\ba: '(\w+)'");
                Match result = Regex.Match(html, "<pre>(.*)</pre>");
                string message = action.Success && result.Success ? JsonSerializer.Serialize(new { a = action.Groups[1].Value, d = result.Groups[1].Value }) : null;
                web.InvokeAction(message);
                return message;
            }
        }

        /// <summary>
        /// Sets the text of an entry or editor.
        /// </summary>
        public static bool Type(Element element, string text)
        {
            switch (element)
            {
                case Entry entry:
                    entry.Text = text;
                    return true;
                case Editor editor:
                    editor.Text = text;
                    return true;
                case SearchBar search:
                    search.Text = text;
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Selects a picker item, or taps a row of a list.
        /// </summary>
        public static bool Pick(Element element, int index)
        {
            switch (element)
            {
                case Picker picker:
                    if (index < 0 || index >= PickerItems(picker).Count)
                    {
                        return false;
                    }
                    picker.SelectedIndex = index;
                    return true;
                case ListView list:
                    List<object> rows = Items(list.ItemsSource, list.IsGroupingEnabled).ToList();
                    if (index < 0 || index >= rows.Count)
                    {
                        return false;
                    }
                    if (list.IsGroupingEnabled)
                    {
                        list.SelectedItem = rows[index];
                        return true;
                    }
                    list.NotifyRowTapped(index, null);
                    return true;
                case CollectionView collection:
                    List<object> items = Items(collection.ItemsSource, collection.IsGrouped).ToList();
                    if (index < 0 || index >= items.Count)
                    {
                        return false;
                    }
                    collection.SelectedItem = items[index];
                    return true;
            }
            // A label over a picker (a question and its answer): the only picker of that block.
            for (Element block = element?.Parent; block != null && !(block is Page); block = block.Parent)
            {
                List<Picker> pickers = Descendants(block).OfType<Picker>().ToList();
                if (pickers.Count > 0)
                {
                    return pickers.Count == 1 && Pick(pickers[0], index);
                }
            }
            return false;
        }

        /// <summary>
        /// Flips a switch or check box.
        /// </summary>
        public static bool Toggle(Element element)
        {
            switch (element)
            {
                case Switch toggle:
                    toggle.IsToggled = !toggle.IsToggled;
                    return true;
                case CheckBox check:
                    check.IsChecked = !check.IsChecked;
                    return true;
            }
            PropertyInfo property = CheckedProperty(element);
            if (property == null)
            {
                // A label beside a switch or check box (the finger taps the box of that row): the only one in the row.
                for (Element row = element.Parent; row != null && !(row is Page); row = row.Parent)
                {
                    List<Element> boxes = Descendants(row).Where(e => e is Switch || e is CheckBox || CheckedProperty(e) != null).ToList();
                    if (boxes.Count > 0)
                    {
                        return boxes.Count == 1 && Toggle(boxes[0]);
                    }
                }
                return false;
            }
            // A check box the app draws itself takes a finger's tap, as on the phone; else its value is flipped.
            View drawn = new[] { element }.Concat(Descendants(element)).OfType<View>().FirstOrDefault(v => v.GestureRecognizers.OfType<TapGestureRecognizer>().Any());
            if (drawn != null)
            {
                return SendTaps(drawn.GestureRecognizers, drawn);
            }
            property.SetValue(element, !(bool)property.GetValue(element));
            return true;
        }

        private static bool SendTaps(IList<IGestureRecognizer> recognizers, View view)
        {
            bool sent = false;
            foreach (TapGestureRecognizer tap in recognizers.OfType<TapGestureRecognizer>())
            {
                MethodInfo send = typeof(TapGestureRecognizer).GetMethod("SendTapped", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (send != null)
                {
                    send.Invoke(tap, new object[] { view });
                }
                else if (tap.Command?.CanExecute(tap.CommandParameter) == true)
                {
                    tap.Command.Execute(tap.CommandParameter);
                }
                sent = true;
            }
            return sent;
        }

        /// <summary>
        /// Whether the element lies in the flyout (menu) of the main page.
        /// </summary>
        public static bool InFlyout(Element element)
        {
            return Application.Current?.MainPage is FlyoutPage home && home.Flyout != null && (element == home.Flyout || Descendants(home.Flyout).Contains(element));
        }

        /// <summary>
        /// The text of a tap area as Render shows it (its visible labels joined), "" when it has none; null for an element
        /// that is no tap area or holds fields or buttons (a scroll view that closes a list on tap shows its content).
        /// </summary>
        private static string AreaText(Element element)
        {
            if (!Tappable(element) || element is Label || Descendants(element).Any(e => e is InputView || e is Button))
            {
                return null;
            }
            return string.Join(" ", Descendants(element).OfType<Label>().Where(l => l.IsVisible && !Ancestors(l, element).Any(a => a is VisualElement av && !av.IsVisible))
                .Select(LabelText).Where(t => !string.IsNullOrWhiteSpace(t)));
        }

        private static bool Tappable(Element element)
        {
            return element is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any()
                || element is Label label && label.FormattedText?.Spans.Any(s => s.GestureRecognizers.OfType<TapGestureRecognizer>().Any()) == true;
        }

        private static PropertyInfo CheckedProperty(Element element)
        {
            PropertyInfo property = element.GetType().GetProperty("Checked") ?? element.GetType().GetProperty("IsChecked") ?? element.GetType().GetProperty("IsToggled");
            return property != null && property.PropertyType == typeof(bool) && property.CanWrite ? property : null;
        }

        /// <summary>
        /// A check box or radio button (one of the app's own too) with its name and state ("radio [x]"), else null.
        /// </summary>
        private static string BoxText(Element element, string name)
        {
            PropertyInfo property = CheckedProperty(element);
            if (property == null)
            {
                return null;
            }
            string kind = element.GetType().Name.Contains("Radio") ? "radio" : "checkbox";
            return $"{kind} {name}[{((bool)property.GetValue(element) ? "x" : " ")}]{(element is VisualElement box && !box.IsEnabled ? " disabled" : string.Empty)}";
        }

        private static string LabelText(Label label)
        {
            return label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(s => s.Text)) : label.Text;
        }

        private static string ElementText(Element element)
        {
            switch (element)
            {
                case Label label:
                    return LabelText(label);
                case Button button:
                    return button.Text;
                case Entry entry:
                    return entry.Placeholder;
                case Editor editor:
                    return editor.Placeholder;
                default:
                    return element.GetType().GetProperty("Text")?.PropertyType == typeof(string) ? element.GetType().GetProperty("Text").GetValue(element) as string : null;
            }
        }

        private static List<string> PickerItems(Picker picker)
        {
            if (picker.ItemsSource == null)
            {
                return picker.Items.ToList();
            }
            List<string> items = new List<string>();
            foreach (object item in picker.ItemsSource)
            {
                items.Add(picker.ItemDisplayBinding is Binding binding && binding.Path != null
                    ? item?.GetType().GetProperty(binding.Path)?.GetValue(item)?.ToString()
                    : item?.ToString());
            }
            return items;
        }

        private static IEnumerable<object> Items(IEnumerable source, bool grouped)
        {
            if (source == null)
            {
                yield break;
            }
            foreach (object item in source)
            {
                if (grouped && item is IEnumerable group && !(item is string))
                {
                    foreach (object inner in group)
                    {
                        yield return inner;
                    }
                }
                else
                {
                    yield return item;
                }
            }
        }

        private static string RowText(DataTemplate template, BindableObject container, object item)
        {
            if (template is DataTemplateSelector selector)
            {
                template = selector.SelectTemplate(item, container);
            }
            object content = template?.CreateContent();
            Element root = content is ViewCell cell ? cell.View : content as Element;
            if (content is TextCell textCell)
            {
                textCell.BindingContext = item;
                return $"{textCell.Text} {textCell.Detail}".Trim();
            }
            if (root == null)
            {
                return item?.ToString();
            }
            if (content is BindableObject bindable)
            {
                bindable.BindingContext = item;
            }
            root.BindingContext = item;
            IEnumerable<string> texts = Descendants(root)
                .Where(e => Showing(e, root))
                .Select(ElementText)
                .Where(t => !string.IsNullOrWhiteSpace(t));
            return string.Join(" | ", texts);
        }

        private static string Number(Element element)
        {
            _numbered.Add(element);
            return $"#{_numbered.Count} ";
        }

        private static IEnumerable<ToolbarItem> ToolbarItems(Page page)
        {
            // A flyout page's items stand over its detail, not over its menu.
            for (Element owner = page; owner is Page holder; owner = owner.Parent is FlyoutPage flyout && flyout.Flyout == owner ? null : owner.Parent)
            {
                foreach (ToolbarItem item in holder.ToolbarItems)
                {
                    yield return item;
                }
            }
        }

        private static string ToolbarName(ToolbarItem item)
        {
            if (!string.IsNullOrEmpty(item.Text) || item.Command == null)
            {
                return item.Text;
            }
            // An icon-only item is named by the command it runs (SearchCommand: "Search").
            string command = item.BindingContext?.GetType().GetProperties()
                .FirstOrDefault(p => typeof(ICommand).IsAssignableFrom(p.PropertyType) && p.GetIndexParameters().Length == 0 && p.GetValue(item.BindingContext) == item.Command)?.Name;
            return command?.Replace("Command", string.Empty) ?? "(icon)";
        }

        /// <summary>
        /// Whether the element and every element between it and the root are visible.
        /// </summary>
        private static bool Showing(Element element, Element root)
        {
            return !(element is VisualElement v && !v.IsVisible) && !Ancestors(element, root).Any(a => a is VisualElement av && !av.IsVisible);
        }

        private static IEnumerable<Element> Ancestors(Element element, Element root)
        {
            for (Element current = element.Parent; current != null && current != root; current = current.Parent)
            {
                yield return current;
            }
        }

        private static Dictionary<Element, string> Names(Element root)
        {
            Dictionary<Element, string> names = new Dictionary<Element, string>();
            for (Type type = root.GetType(); type != null && type != typeof(Page); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    if (typeof(Element).IsAssignableFrom(field.FieldType) && field.GetValue(root) is Element element && !names.ContainsKey(element))
                    {
                        names[element] = field.Name;
                    }
                }
            }
            return names;
        }

        private static IEnumerable<Element> Children(Element element)
        {
            return ((IElementController)element).LogicalChildren;
        }

        /// <summary>
        /// Everything below the element.
        /// </summary>
        public static IEnumerable<Element> Descendants(Element element)
        {
            foreach (Element child in Children(element))
            {
                yield return child;
                foreach (Element inner in Descendants(child))
                {
                    yield return inner;
                }
            }
        }
    }
}
