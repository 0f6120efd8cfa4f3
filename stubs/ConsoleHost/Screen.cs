// What a person would see on the phone, as text: the visible page's title and toolbar, then its
// labels, images, search bar, list rows, image buttons and web view, in order. It also keeps the
// elements the commands act on.
using System.Text;
using Xamarin.Forms;

namespace ConsoleHost;

public class Screen
{
    readonly StringBuilder text = new();

    public Page Page { get; }
    public List<ListView> Lists { get; } = new();
    public List<ImageButton> Buttons { get; } = new();
    public List<SearchBar> SearchBars { get; } = new();

    public Screen(Page root)
    {
        Page = Visible(root);
        text.AppendLine("== " + Page.Title);
        var toolbar = Page.ToolbarItems.Where(item => !string.IsNullOrEmpty(item.Text)).Select(item => "[" + item.Text + "]");
        if (toolbar.Any())
            text.AppendLine("toolbar: " + string.Join(" ", toolbar));
        Walk(Page);
    }

    public override string ToString() => text.ToString();

    /// <summary>
    /// The page on top: the side menu while it is open, else the detail's current page.
    /// </summary>
    static Page Visible(Page page) => page switch
    {
        MasterDetailPage main => Visible(main.IsPresented ? main.Master : main.Detail),
        NavigationPage navigation => Visible(navigation.CurrentPage),
        _ => page,
    };

    void Walk(Element element)
    {
        if (element is VisualElement visual && !visual.IsVisible)
            return;
        switch (element)
        {
            case Label label:
                text.AppendLine(label.Text?.Replace("\n", "\n  ") + " (size " + label.FontSize + ")");
                return;
            case Image image:
                text.AppendLine("image: " + ImageName(image.Source));
                return;
            case SearchBar searchBar:
                SearchBars.Add(searchBar);
                text.AppendLine("search: [" + searchBar.Text + "]");
                return;
            case ImageButton button:
                Buttons.Add(button);
                text.AppendLine("button " + Buttons.Count + ": " + ImageName(button.Source) + (button.IsEnabled ? " enabled" : " disabled"));
                return;
            case WebView webView:
                text.AppendLine("web: " + (webView.Source as UrlWebViewSource)?.Url);
                return;
            case ListView list:
                Lists.Add(list);
                var row = 0;
                foreach (var cell in list.TemplatedItems.OfType<ViewCell>())
                    text.AppendLine(++row + ". " + string.Join(" | ", RowParts(cell.View)));
                return;
        }
        foreach (var child in ((IElementController)element).LogicalChildren)
            Walk(child);
    }

    static IEnumerable<string> RowParts(Element element) => element switch
    {
        Label label => new[] { label.Text },
        Image image => new[] { ImageName(image.Source) },
        _ => ((IElementController)element).LogicalChildren.SelectMany(RowParts),
    };

    static string ImageName(ImageSource source)
    {
        var file = (source as FileImageSource)?.File;
        return File.Exists(Path.Combine(AppContext.BaseDirectory, file ?? "")) ? file! : file + " (missing)";
    }
}
