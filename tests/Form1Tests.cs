using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace RegexTester.Tests
{
    public class Form1Tests : IDisposable
    {
        /// <summary>
        /// The non-ASCII text makes the charset matter: the page only compares equal if it was
        /// decoded with the UTF-8 charset the server announces.
        /// </summary>
        private const string Page = "<html><body><p class=\"x\">страница</p></body></html>";
        /// <summary>
        /// Set once in the static constructor; every test that loads a page uses this same server.
        /// </summary>
        private static readonly string PageUrl;

        private readonly string previousDirectory = Directory.GetCurrentDirectory();
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own random directory
        /// and never sees another test's settings.xml.
        /// </summary>
        private readonly string directory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        static Form1Tests()
        {
            // Mono's WebBrowser then loads the stand-in engine, mono-webkit.dll beside the tests.
            Environment.SetEnvironmentVariable("MONO_BROWSER_ENGINE", "webkit");
            // Serve runs before any instance exists, so the URL is ready for the first test that
            // needs it.
            PageUrl = Serve(Page);
        }

        public Form1Tests()
        {
            Directory.CreateDirectory(directory);
            Directory.SetCurrentDirectory(directory);
        }

        /// <summary>
        /// The previous directory is restored first, so the temporary one is no longer current when
        /// it is deleted recursively with everything the test wrote into it.
        /// </summary>
        public void Dispose()
        {
            Directory.SetCurrentDirectory(previousDirectory);
            Directory.Delete(directory, true);
        }

        [Fact]
        public void Start_FillsTheBoxesFromSettingsAndLoadsItsUrl()
        {
            // The root element is post, and its Regex, URL, Text and Replace children feed the
            // four boxes checked below.
            File.WriteAllText("settings.xml", "<post><Regex>r+</Regex><URL>" + PageUrl
                + "</URL><Text>some text</Text><Replace>x</Replace></post>");

            using (var form = Open())
            {
                Assert.Equal("r+", Get<TextBox>(form, "textBox_Regex").Text);
                Assert.Equal(PageUrl, Get<TextBox>(form, "textBox_URL").Text);
                Assert.Equal("some text", Get<RichTextBox>(form, "richTextBox_code").Text);
                Assert.Equal("x", Get<RichTextBox>(form, "richTextBox_Replace").Text);

                // No button_Load click comes first, so the page at the saved URL must already have
                // loaded when the form opened.
                Get<Button>(form, "button_LoadCode").PerformClick();
                Assert.Equal(Page, Get<RichTextBox>(form, "richTextBox_code").Text);
            }
        }

        [Fact]
        public void Start_WithoutSettings_KeepsTheDesignerDefaults()
        {
            using (var form = Open())
            {
                // With no settings.xml in the fresh directory, the boxes keep the values the
                // designer gave them.
                Assert.Equal("<a\\s.*?href=['\"](.+?)['\"].*?>", Get<TextBox>(form, "textBox_Regex").Text);
                Assert.Equal("http://parser-tools.example", Get<TextBox>(form, "textBox_URL").Text);
            }
        }

        [Fact]
        public void Find_SelectsTheNextMatchAndStartsAgainFromTheTop()
        {
            using (var form = Open())
            {
                var code = Get<RichTextBox>(form, "richTextBox_code");
                var group = Get<RichTextBox>(form, "richTextBoxFirstInsGroup");
                Get<TextBox>(form, "textBox_Regex").Text = @"a(\d)";
                code.Text = "x a1 a2";

                // Trace: in "x a1 a2" the matches a1 and a2 start at 2 and 5; the third click
                // finds nothing after 5 and wraps back to 2. The group box holds the captured
                // digit, one character after the match start.
                foreach (var expected in new[] { 2, 5, 2 })
                {
                    Get<Button>(form, "button_Match").PerformClick();
                    Assert.Equal(expected, code.SelectionStart);
                    Assert.Equal(2, code.SelectionLength);
                    Assert.Equal(code.Text.Substring(expected + 1, 1), group.Text);
                }
            }
        }

        [Fact]
        public void Replace_ReplacesEveryMatchInRedBoldAndCountsThem()
        {
            using (var form = Open())
            {
                var code = Get<RichTextBox>(form, "richTextBox_code");
                Get<TextBox>(form, "textBox_Regex").Text = "at";
                Get<RichTextBox>(form, "richTextBox_Replace").Text = "og";
                code.Text = "cat hat";

                Get<Button>(form, "button_Replace").PerformClick();

                Assert.Equal("cog hog", code.Text);
                // "cat hat" became "cog hog", so the two two-character replacements sit at 1 and
                // 5; each must be red and bold.
                foreach (var start in new[] { 1, 5 })
                {
                    code.Select(start, 2);
                    Assert.Equal(Color.Red.ToArgb(), code.SelectionColor.ToArgb());
                    Assert.True(code.SelectionFont.Bold);
                }
                var info = Get<Label>(form, "label_Info");
                Assert.True(info.Visible);
                Assert.Equal("Сделано 2 замен", info.Text);

                // Removing matches that stand side by side.
                Get<TextBox>(form, "textBox_Regex").Text = @"\d";
                Get<RichTextBox>(form, "richTextBox_Replace").Text = "";
                code.Text = "a12b";
                // A null result means no MessageBox opened; the matches 1 and 2 touch each other,
                // and both are removed, which leaves "ab".
                Assert.Null(MessageOf(form, "button_Replace"));
                Assert.Equal("ab", code.Text);
                // The label shows the count from this second replacement, which is again 2.
                Assert.Equal("Сделано 2 замен", info.Text);
            }
        }

        [Theory]
        [InlineData("button_Match", "Перед поиском нужно ввести регулярное выражение и текст для анализа", "Совпадений не найдено")]
        [InlineData("button_Replace", "Перед заменой нужно ввести регулярное выражение и текст для анализа", "Совпадений для замены не найдено")]
        public void FindAndReplace_ShowWhyTheyDidNothing(string button, string emptyMessage, string noMatchMessage)
        {
            using (var form = Open())
            {
                var regex = Get<TextBox>(form, "textBox_Regex");
                var code = Get<RichTextBox>(form, "richTextBox_code");
                regex.Text = "a";
                // A code box holding only a space is enough to get the empty-input message.
                code.Text = " ";
                Assert.Equal(emptyMessage, MessageOf(form, button));

                code.Text = "bcd";
                Assert.Equal(noMatchMessage, MessageOf(form, button));

                regex.Text = "(";
                // The expected text comes from the framework's own regex parser, so the test does
                // not depend on the language of that message.
                string parserMessage = Assert.ThrowsAny<ArgumentException>(() => new Regex("(")).Message;
                Assert.Equal(parserMessage, MessageOf(form, button));
            }
        }

        [Fact]
        public void Save_CreatesTheSettingsFile()
        {
            using (var form = Open())
            {
                Fill(form);
                Get<Button>(form, "button_Save").PerformClick();
            }

            var post = LoadSettings();
            Assert.Equal("post", post.Name);
            AssertFilled(post);
        }

        [Fact]
        public void Save_UpdatesAnExistingFileAndAddsTheElementsItLacks()
        {
            File.WriteAllText("settings.xml", "<post><Regex>old</Regex><Other>kept</Other></post>");

            using (var form = Open())
            {
                Fill(form);
                Get<Button>(form, "button_Save").PerformClick();
            }

            var post = LoadSettings();
            // An element the form does not write survives, so Save edits the existing file instead
            // of replacing it.
            Assert.Equal("kept", post["Other"].InnerText);
            AssertFilled(post);
        }

        [Fact]
        public void CtrlA_SelectsAllTextOfTheRegexAndUrlBoxes()
        {
            using (var form = Open())
            {
                foreach (var name in new[] { "textBox_Regex", "textBox_URL" })
                {
                    var box = Get<TextBox>(form, name);
                    box.Select(0, 0);
                    // OnKeyDown is protected, so it is invoked by reflection; this raises the
                    // box's KeyDown handlers as a real Ctrl+A press would, starting from an empty
                    // selection.
                    typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(box, new object[] { new KeyEventArgs(Keys.Control | Keys.A) });
                    Assert.Equal(box.Text.Length, box.SelectionLength);
                }
            }
        }

        [Fact]
        public void Htmltolight_ColoursEachKindOfMarkup()
        {
            using (var form = Open())
            {
                var code = Get<RichTextBox>(form, "richTextBox_code");
                code.Text = "<!DOCTYPE html><p class=\"v\">a<br/>b</p><!-- c -->";

                // htmltolight is called directly on the box's current text, without loading a
                // page.
                form.htmltolight(code);

                Assert.Equal(Color.DarkCyan.ToArgb(), ColourAt(code, "!DOCTYPE"));
                Assert.Equal(Color.Purple.ToArgb(), ColourAt(code, "p class"));
                Assert.Equal(Color.Blue.ToArgb(), ColourAt(code, "v"));
                Assert.Equal(Color.Green.ToArgb(), ColourAt(code, "<!-- c -->"));
                Assert.Equal(Color.Red.ToArgb(), ColourAt(code, "/>"));
                // ColourAt samples only the first character, so the second character of "/>" is
                // checked here by hand.
                code.Select(code.Text.IndexOf("/>") + 1, 1);
                Assert.Equal(Color.Red.ToArgb(), code.SelectionColor.ToArgb());
            }
        }

        [Fact]
        public void LoadThenPageCode_PutsThePageIntoTheTextWithTagsColoured()
        {
            using (var form = Open())
            {
                var code = Get<RichTextBox>(form, "richTextBox_code");

                // With the stub engine the download and the load events finish inside the click,
                // so the page is there as soon as LoadPage returns.
                LoadPage(form);
                Get<Button>(form, "button_LoadCode").PerformClick();

                Assert.Equal(Page, code.Text);
                Assert.Equal(Color.Purple.ToArgb(), ColourAt(code, "body"));
            }
        }

        [Fact]
        public void ShowCodeThenPageCode_GivesTheEditedTextBack()
        {
            using (var form = Open())
            {
                var code = Get<RichTextBox>(form, "richTextBox_code");
                LoadPage(form);
                code.Text = "<p>edited</p>";

                // This hands the edited text to the page pane; clearing the box afterwards shows
                // that button_LoadCode reads it back from the pane rather than keeping the box's
                // text.
                Get<Button>(form, "button_LoadCodeVisa").PerformClick();
                code.Text = "";
                Get<Button>(form, "button_LoadCode").PerformClick();

                Assert.Equal("<p>edited</p>", code.Text);
            }
        }

        [Fact]
        public void PagePane_ShowsItsErrors()
        {
            using (var form = Open())
            {
                Get<TextBox>(form, "textBox_URL").Text = "not a url";
                Assert.Equal("URL для загрузки не валиден", MessageOf(form, "button_Load"));

                // No page has loaded: the designer's address does not resolve here.
                Assert.NotNull(MessageOf(form, "button_LoadCode"));
            }
        }

        private static Form1 Open()
        {
            var form = new Form1();
            // Showing the form creates its handles and runs its startup code, including the
            // settings load and the first navigation.
            form.Show();
            return form;
        }

        private static T Get<T>(Form form, string name) where T : Control
        {
            // The search is recursive, so controls inside nested containers are found too; a
            // missing name throws on the index.
            return (T)form.Controls.Find(name, true)[0];
        }

        private static void Fill(Form form)
        {
            Get<TextBox>(form, "textBox_Regex").Text = "b+";
            Get<TextBox>(form, "textBox_URL").Text = "not a url";
            Get<RichTextBox>(form, "richTextBox_code").Text = "abba";
            Get<RichTextBox>(form, "richTextBox_Replace").Text = "c";
        }

        // The saved file holds what Fill put into the boxes.
        private static void AssertFilled(XmlElement post)
        {
            Assert.Equal("b+", post["Regex"].InnerText);
            Assert.Equal("not a url", post["URL"].InnerText);
            Assert.Equal("abba", post["Text"].InnerText);
            Assert.Equal("c", post["Replace"].InnerText);
        }

        private static void LoadPage(Form form)
        {
            Get<TextBox>(form, "textBox_URL").Text = PageUrl;
            Get<Button>(form, "button_Load").PerformClick();
        }

        private static XmlElement LoadSettings()
        {
            var document = new XmlDocument();
            document.Load("settings.xml");
            return document.DocumentElement;
        }

        private static int ColourAt(RichTextBox box, string text)
        {
            // Only the first character of the first occurrence of the text is sampled.
            box.Select(box.Text.IndexOf(text), 1);
            return box.SelectionColor.ToArgb();
        }

        // Clicks the button and returns the text of the MessageBox it opens, closing it; null if none opens.
        private static string MessageOf(Form form, string button)
        {
            string text = null;
            // A WinForms timer ticks on the UI thread; the modal loop of an open MessageBox keeps
            // pumping messages, so Tick runs while PerformClick is still blocked inside the click.
            // The timer has to start before the click for this reason.
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form open in Application.OpenForms)
                    {
                        // Any open form that is not Form1 is taken to be the message box.
                        if (!(open is Form1))
                        {
                            timer.Stop();
                            // The box's text is read from its private msgbox_text field by
                            // reflection, before the box is closed.
                            text = (string)open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(open);
                            open.Close();
                            return;
                        }
                    }
                };
                timer.Start();
                Get<Button>(form, button).PerformClick();
            }
            // If no box opened, the click returned at once and the timer was disposed before it
            // could tick, so text stays null.
            return text;
        }

        private static string Serve(string page)
        {
            // Binding to port 0 lets the system choose a free port, and the probe is stopped so
            // HttpListener can take that port over.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();

            var listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            var thread = new Thread(() =>
            {
                // Every request, whatever its path, gets the same page with a UTF-8 charset
                // header. The loop never ends, and the background thread keeps it from holding the
                // test process open.
                while (true)
                {
                    var context = listener.GetContext();
                    byte[] body = Encoding.UTF8.GetBytes(page);
                    context.Response.ContentType = "text/html; charset=utf-8";
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            });
            thread.IsBackground = true;
            thread.Start();
            return url;
        }
    }
}
