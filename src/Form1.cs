/*
 * Implements a regex tester window that also loads web pages. The constructor fills the fields
 * from a settings XML file through loadXMLFile, and the save button writes them back through
 * editXMLFile, which falls back to createXMLFile when the file does not exist. The find button
 * steps through matches one at a time from the current selection, wrapping to the start of the
 * text. The replace button splices a literal replacement into every match and highlights the
 * results. The page's source can be pulled from the embedded browser into the text box and colored
 * by htmltolight, or the text box can be rendered back in the browser.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Text;

using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Collections;
using System.Linq;
using System.Drawing;

 

namespace RegexTester
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// Order matters: InitializeComponent must run first so the controls exist before handlers
        /// are attached and saved values are written into them.
        /// </summary>
        public Form1()
            {
                InitializeComponent();

                //комбинация на полное выделения текста
                textBox_URL.KeyDown += new KeyEventHandler(ANYtextBoxKeyDown);
                // The handler casts its sender to TextBox, so it is attached only to TextBox
                // controls.
                textBox_Regex.KeyDown += new KeyEventHandler(ANYtextBoxKeyDown);

                // Only the keys are used by loadXMLFile; the empty values are placeholders that
                // are not read.
                var tagsVals = new OrderedDictionary();
                tagsVals.Add("Regex", "");
                tagsVals.Add("URL", "");
                tagsVals.Add("Text", "");
                tagsVals.Add("Replace", "");


                // The returned dictionary replaces the one built above and holds the same keys in
                // the same order.
                tagsVals = loadXMLFile(tagsVals, "settings.xml");
                // Null means the file is missing or could not be read; the values set in
                // InitializeComponent then stay in place.
                if (tagsVals!=null)
                {
                    // When non-null, the loaded dictionary holds all four keys, with "" for any
                    // element absent from the file, so these lookups do not fail.
                    textBox_Regex.Text = tagsVals["Regex"].ToString();
                    textBox_URL.Text = tagsVals["URL"].ToString();
                    richTextBox_code.Text = tagsVals["Text"].ToString();
                    richTextBox_Replace.Text = tagsVals["Replace"].ToString();
                }

                // Stays hidden until a find or replace reports a count.
                label_Info.Visible = false;

                //загружаем адрес url в браузер
                if (UrlIsValid(textBox_URL.Text.Trim()) == true)
                {
                    // An address that fails UrlIsValid is skipped silently here, so the browser
                    // keeps the address set in InitializeComponent.
                    webBrowser1.Url = new Uri(textBox_URL.Text.Trim());
                }

                

                
            }

        /// <summary>
        /// Ctrl+A selects the whole content of the focused text box.
        /// </summary>
        private void ANYtextBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.A)
            {
                ((TextBox)sender).SelectAll();
            }
        }

        /// <summary>
        /// Writes the four field values to settings.xml under element names matching the keys that
        /// the constructor reads back.
        /// </summary>
        private void button_Save_Click(object sender, System.EventArgs e)
        {
            var tagsVals = new OrderedDictionary();

            tagsVals.Add("Regex", textBox_Regex.Text);
            tagsVals.Add("URL", textBox_URL.Text);
            tagsVals.Add("Text", richTextBox_code.Text);
            tagsVals.Add("Replace", richTextBox_Replace.Text);


            // A false result means an exception occurred while loading, editing or saving the
            // file.
            if (editXMLFile(tagsVals, "settings.xml") == false)
            {
                MessageBox.Show("Не удалось сохранить настройки");
            }
            button_Match.Focus();
        }
        /// <summary>
        /// Highlights every match at once in red bold, rather than stepping through them one by
        /// one.
        /// </summary>
        private void button_Match_Click1(object sender, System.EventArgs e)
        {
            label_Info.Text = "";
            label_Info.Visible = false;

            var result ="";

            // сбрасываем форматирование
            richTextBox_code.SelectionStart = 0;
            // Selects all text, resets it to black regular, then collapses the selection so
            // earlier highlights do not carry over.
            richTextBox_code.SelectionLength = richTextBox_code.Text.Length;
            richTextBox_code.SelectionColor = Color.Black;
            richTextBox_code.SelectionFont = new Font(richTextBox_code.Font, FontStyle.Regular);
            richTextBox_code.SelectionLength = 0;

            // проверка ввода
            if (String.IsNullOrEmpty(richTextBox_code.Text.Trim()) || String.IsNullOrEmpty(textBox_Regex.Text.Trim()))
            {
                MessageBox.Show("Перед поиском нужно ввести регулярное выражение и текст для анализа");
                return;
            }
            bool unempty = false;

            try
            {
                // An invalid pattern throws here, and the catch at the end shows its message.
                var lookin = new Regex(textBox_Regex.Text, RegexOptions.IgnoreCase | RegexOptions.Singleline);



                if (lookin.IsMatch(richTextBox_code.Text))
                {
                    var results = FindSubstrings(richTextBox_code.Text, textBox_Regex.Text, false);
                    var startIndex = 0;


                    foreach (var match in results)
                        {
                            // Overwritten on every iteration, so the box ends up holding group 1
                            // of the last match, or "" when the pattern has no group 1.
                            richTextBoxFirstInsGroup.Text = match.Groups[1].Value;
                            var value = match.Groups[0].ToString();
                            if (String.IsNullOrEmpty(value.Trim()) == false)
                            {
                                unempty = true;
                            }

                            if (!String.IsNullOrEmpty(value) && value.Length > 0)
                            {
                                // Each match's text is looked up by IndexOf, searching forward
                                // from the end of the previous highlight; zero-length matches are
                                // skipped by the check above.
                                startIndex = richTextBox_code.Text.IndexOf(value, startIndex);

                                if (startIndex != -1)
                                {
                                    richTextBox_code.SelectionStart = startIndex;
                                    richTextBox_code.SelectionLength = value.Length;
                                    richTextBox_code.SelectionColor = Color.Red;
                                    richTextBox_code.SelectionFont = new Font(richTextBox_code.Font, FontStyle.Bold);

                                    // Advancing past the highlighted span keeps the next search
                                    // from finding the same occurrence again.
                                    startIndex += value.Length;
                                }
                            }
                        }


                    // The count is shown only if at least one match contains non-whitespace; a
                    // pattern that yields only empty or blank matches shows no label.
                    if (unempty == true)
                    {
                        result = "Найдено ";
                        // The count is the number of regex matches, including empty ones that were
                        // not highlighted.
                        result += results.Count().ToString();
                        result += " совпадений";
                        label_Info.Text = result;
                        label_Info.Visible = true;
                    }
                    richTextBox_code.SelectionLength = 0;
                    
                }
                else
                {
                    MessageBox.Show("Совпадений не найдено");
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }
        }

        /// <summary>
        /// Colors HTML source in place through successive regex passes; a later pass overrides the
        /// color an earlier pass gave to the same characters.
        /// </summary>
        public void htmltolight(RichTextBox richtext)
        {
            // Slot 0 is left at its default and not used; the indexes 1 to 5 pick the color for
            // each pass below.
            Color[] Color1 = new Color[6];
            Color1[1] = Color.Purple;
            Color1[2] = Color.DarkCyan;
            Color1[3] = Color.Blue;
            Color1[4] = Color.Green;
            Color1[5] = Color.Red;


            
            //убираем форматированния
            richtext.Select(0, richtext.TextLength);
            // Resets all text to black so colors from a previous load do not remain.
            richtext.SelectionColor = Color.Black;


            //Составляем регуляжки для форматирования
            const string Reg1 = @"<.+?[\s>/]";
            const string Reg2 = @"<!.+?>";
            const string Reg3 = "<.+?\u0022.+?>";
            const string Reg4 = "\u0022.*?\u0022";
            // Colors the span from "<!-" up to the next "-->", letting \n*? carry the match across
            // line breaks.
            const string Reg5 = @"<!--{0}(\n*?.*?)*-->";
            string Reg6 = @"/>";

            //сначала ищем тэги с атрибутами
            //получаем выделение найдеными регуляжками
            foreach (Match tagMatch in Regex.Matches(richtext.Text, Reg3, RegexOptions.IgnoreCase))
            {   //в теге выделяем атрибуты
                // Value offsets are relative to the tag, so the tag's index is added. The +1 and
                // -2 leave the quotes uncolored: for <a href="x"> the value "x" sits at offset 8
                // and only x is colored.
                foreach (Match valueMatch in Regex.Matches(tagMatch.Value, Reg4, RegexOptions.IgnoreCase))
                {
                    //тут типа как раз мы и делаем выделения
                    richtext.Select(valueMatch.Index + 1 + tagMatch.Index, valueMatch.Value.Length - 2);
                    richtext.SelectionColor = Color1[3];
                }
            }


            //ищем простые тэги и делаем все остальное

            foreach (Match m in Regex.Matches(richtext.Text, Reg1, RegexOptions.IgnoreCase))
            {

                // For "</div>" the match is the whole closing tag, and Index+2 with length 6-3=3
                // colors only "div".
                if (m.Value[1] == '/')
                {
                    // Skips "</" at the front and the delimiter at the end.
                    richtext.Select(m.Index + 2, m.Value.Length - 3);
                }
                else
                {
                    // For "<a " the match length is 3, so Index+1 with length 1 colors only "a",
                    // without the "<" or the trailing delimiter.
                    richtext.Select(m.Index + 1, m.Value.Length - 2);
                }
                richtext.SelectionColor = Color1[1];


            }
            //декларации <!...>
            foreach (Match m in Regex.Matches(richtext.Text, Reg2, RegexOptions.IgnoreCase))
            {
                // Runs after the tag-name pass, so a <!...> declaration is colored entirely dark
                // cyan.
                richtext.Select(m.Index, m.Value.Length);
                richtext.SelectionColor = Color1[2];

            }
            //комментарии
            foreach (Match m in Regex.Matches(richtext.Text, Reg5, RegexOptions.IgnoreCase))
            {
                // Runs after the declaration pass, which also matches the opening "<!" of a
                // comment, so the green wins.
                richtext.Select(m.Index, m.Value.Length);
                richtext.SelectionColor = Color1[4];
            }
            //выделение закрывающего тэга /> красным цветом
            foreach (Match m in Regex.Matches(richtext.Text, Reg6, RegexOptions.IgnoreCase))
            {
                // Runs last, so every "/>" ends up red even inside an attribute value or a
                // comment.
                richtext.Select(m.Index, m.Value.Length);
                richtext.SelectionColor = Color1[5];
            }





        }


        /// <summary>
        /// Finds the next match after the current selection and selects it, wrapping to the top
        /// when nothing follows. For "ab ab" with pattern ab, successive clicks select 0..2, 3..5,
        /// then 0..2 again.
        /// </summary>
        private void button_Match_Click(object sender, System.EventArgs e)
        {
            label_Info.Text = "";
            label_Info.Visible = false;

            if (String.IsNullOrEmpty(richTextBox_code.Text.Trim()) || String.IsNullOrEmpty(textBox_Regex.Text.Trim()))
            {
                MessageBox.Show("Перед поиском нужно ввести регулярное выражение и текст для анализа");
                return;
            }

            try
            {
                // Singleline makes "." also match newlines, and IgnoreCase applies to every search
                // here.
                Regex regex = new Regex(textBox_Regex.Text, RegexOptions.IgnoreCase | RegexOptions.Singleline);

                // получаем невыделенный кусок кода +
                //поиск совпадения
                int first = richTextBox_code.SelectionStart + richTextBox_code.SelectionLength;
                // Searching starts at the end of the current selection. Because the tail is
                // matched as a separate string, ^ and lookbehinds treat the caret position as the
                // start of the input.
                string search = richTextBox_code.Text.Substring(first);
                // match.Index is relative to the tail, so first is added back when selecting.
                Match match = regex.Match(search);
                // An empty match right at the caret is the one found last time, so the next is taken.
                if (match.Success && match.Length == 0 && match.Index == 0 && richTextBox_code.SelectionLength == 0)
                {
                    match = match.NextMatch();
                }

                // A zero-length match selects nothing and only moves the caret.
                if (match.Success)
                {



                    richTextBox_code.Focus();
                    richTextBox_code.SelectionStart = first + match.Index;
                    richTextBox_code.SelectionLength = match.Value.Length;

                    //вывод первой вложенной группы
                    richTextBoxFirstInsGroup.Text = match.Groups[1].Value;
                }
                else
                {
                    //режим повтора
                    first = 0;
                    // Wrap-around pass over the whole text when nothing matched after the
                    // selection.
                    search = richTextBox_code.Text;
                    match = regex.Match(search);


                    if (match.Success)
                    {
                        richTextBox_code.Focus();
                        richTextBox_code.SelectionStart = first + match.Index;
                        richTextBox_code.SelectionLength = match.Value.Length;

                        richTextBoxFirstInsGroup.Text = match.Groups[1].Value;
                    }
                    else
                    {



                        // Reached only when the pattern matches nowhere in the text.
                        MessageBox.Show("Совпадений не найдено", "Информация", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    }
                }



            }
            catch (Exception exp)
            {


                // Covers invalid patterns, which throw in the Regex constructor.
                MessageBox.Show(exp.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }









        }

        /// <summary>
        /// Navigates only to addresses that new Uri accepts, so a relative or scheme-less address
        /// is rejected with a message.
        /// </summary>
        private void button_Load_Click(object sender, System.EventArgs e)
        {
            // Загружаем адрес в браузер + проверка
            if (UrlIsValid(textBox_URL.Text.Trim()) == true)
            {
                webBrowser1.Url = new Uri(textBox_URL.Text.Trim());
            }
            else
            {
                MessageBox.Show("URL для загрузки не валиден", "Ошибка");
            }

        }

        /// <summary>
        /// Fills the text box with the current page's source, then colors it. If no document is
        /// loaded yet, the exception is caught and its message shown.
        /// </summary>
        private void button_LoadCode_Click(object sender, System.EventArgs e)
        {
            //загружаем код страниц + загрузка кириллицы
            try
            {



                // String.Compare is case-sensitive, so only the exact name "windows-1251" takes
                // the re-decoding path.
                if (String.Compare(webBrowser1.Document.Encoding, "windows-1251") == 0)
                {
                    // Re-reads the raw page bytes as code page 1251 instead of using DocumentText
                    // for pages declared in that encoding.
                    var sr = new StreamReader(webBrowser1.DocumentStream, Encoding.GetEncoding(1251));
                    richTextBox_code.Text = sr.ReadToEnd();
                }
                else
                {
                    richTextBox_code.Text = webBrowser1.DocumentText;
                }

                // Replacing Text drops earlier formatting, so coloring is applied afresh to the
                // loaded source.
                htmltolight(richTextBox_code);

            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }
            button_Match.Focus();
        }

        // Using RegEx groups.
        private static Match[] FindSubstrings(string source, string matchPattern, Boolean findAllUnique)
        {
            // With findAllUnique true, the matches are de-duplicated by matched text and ordered
            // by that text, not by position: matches "b", "a", "b" give [a, first b]. Otherwise
            // every match is returned in text order.
            SortedList list = new SortedList();
            Match[] resultMatches = null;
            Regex lookFor = new Regex(matchPattern, 
            RegexOptions.IgnoreCase | RegexOptions.Singleline);
            MatchCollection theMatches = lookFor.Matches(source);

            // The callers in this class pass false, so they receive every match in order.
            if (findAllUnique)
            {
                for (int i = 0; i < theMatches.Count; i++)
                {
                    if (!list.ContainsKey(theMatches[i].Value))
                    {
                        list.Add(theMatches[i].Value, theMatches[i]);
                    }
                }
                resultMatches = new Match[list.Count];
                list.Values.CopyTo(resultMatches, 0);
                
            }
            else
            {
                // Copying forces the whole MatchCollection to be evaluated here.
                resultMatches = new Match[theMatches.Count];
                theMatches.CopyTo(resultMatches, 0);
            }

            return resultMatches;
        }


        /// <summary>
        /// True only when new Uri accepts the string as an absolute URI; "example.com" or "" fails
        /// and returns false.
        /// </summary>
        public bool UrlIsValid(string url)
        {
            try
            {
                new Uri(url);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }



        /// <summary>
        /// Является ли строка целочисленным значением
        /// </summary>
        public static bool isInt(string str)
        {
            // A null string still reaches int.Parse, which throws, so it also returns false.
            if (String.Compare(str, "") == 0) return false;

            try
            {
                // int.Parse accepts surrounding whitespace and a sign, so " -5 " is true, while
                // "3000000000" overflows and is false.
                int.Parse(str);
            }
            catch
            {
                return false;
            }
            return true;

        }


        /// <summary>
        /// Загрузка(чтение) указанных в коллекции матриц из XML
        /// </summary>        
        public static OrderedDictionary loadXMLFile(OrderedDictionary tagsVals, string filename)
        {
            // For each key in tagsVals, reads the text of the root's child element with that name;
            // the values in tagsVals are ignored.
            var result = new OrderedDictionary();
            try
            {

                // A missing file yields null rather than a dictionary of empty strings.
                if (File.Exists(filename) == false)
                {
                    return null;
                }


                // Создаём объект "XML-документ"
                XmlDocument xmldoc = new XmlDocument();
                XmlElement xRoot;
                XmlNode xNode = null;
                string tagsPath = "";





                // Открываем файл, если он есть в директории с программой
                if (File.Exists(filename) == true)
                {
                    using (XmlTextReader reader = new XmlTextReader(filename))
                    {
                        // Clearing the resolver keeps external DTDs and entities referenced by the
                        // file from being fetched.
                        reader.XmlResolver = null;
                        xmldoc.Load(reader);
                    }
                    xRoot = xmldoc.DocumentElement; // Корневой элемент

                    // Iteration follows the insertion order of tagsVals, so the result keeps the
                    // same key order.
                    System.Collections.IDictionaryEnumerator enumerator = tagsVals.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        tagsPath = "./";
                        tagsPath += enumerator.Key.ToString();
                        // "./Key" selects the first child element named Key directly under the
                        // root; a key that is not a valid XPath name throws and the method returns
                        // null.
                        xNode = xRoot.SelectSingleNode(tagsPath);
                        if (xNode != null)
                        {
                            result.Add(enumerator.Key.ToString(), xNode.InnerText);
                        }
                        else
                        {
                            // A missing element gives "", so every requested key is present in a
                            // non-null result.
                            result.Add(enumerator.Key.ToString(), "");
                        }
                    }
                }
            }

            catch (Exception)
            {
                // Malformed XML or any other failure returns null, which callers treat like a
                // missing file.
                return null;
            }


            return result;
        }

        /// <summary>
        /// Сохранение(запись) указанных в коллекции матриц в XML 
        /// </summary>        
        public static bool editXMLFile(OrderedDictionary tagsVals, string filename)
        {
            try
            {

                // Создаём объект "XML-документ"
                XmlDocument xmldoc = new XmlDocument();
                XmlElement xRoot, elem1;
                XmlNode xNode = null;
                string tagsPath = "";





                // Открываем файл, если он есть  директории с программой
                if (File.Exists(filename) == true)
                {
                    using (XmlTextReader reader = new XmlTextReader(filename))
                    {
                        reader.XmlResolver = null;
                        xmldoc.Load(reader);
                    }
                    xRoot = xmldoc.DocumentElement; // Корневой элемент

                    System.Collections.IDictionaryEnumerator enumerator = tagsVals.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        tagsPath = "./";
                        tagsPath += enumerator.Key.ToString();

                        // Updates the first child element with the key's name, or appends a new
                        // one, so other elements already in the file are kept.
                        xNode = xRoot.SelectSingleNode(tagsPath);
                        if (xNode != null)
                        {
                            xNode.InnerText = enumerator.Value.ToString();
                        }
                        else
                        {
                            // Appended after the existing children; element names must be valid
                            // XML names or CreateElement throws and false is returned.
                            elem1 = xmldoc.CreateElement(enumerator.Key.ToString());
                            elem1.InnerText = enumerator.Value.ToString();
                            xRoot.AppendChild(elem1);
                        }
                    }
                    // Written back only after all keys are applied, so a failure partway leaves
                    // the file unchanged.
                    xmldoc.Save(filename);
                }
                else
                {
                    // With no file, the whole document is built from scratch instead.
                    return createXMLFile(tagsVals, filename);
                }
            }

            catch (Exception)
            {
                return false;
            }


            return true;
        }





        /// <summary>
        /// Создание XML файла указанных в коллекции матриц в XML
        /// </summary>        
        public static bool createXMLFile(OrderedDictionary tagsVals, string filename)
        {
            try
            {
                // Создаём объект "XML-документ"
                XmlDocument xmldoc = new XmlDocument();

                // Создаём служебный заголовок с версией XML
                if (File.Exists(filename) != true)
                {
                    // Only builds when the file is absent; if it exists, nothing is written and
                    // true is still returned.
                    XmlDeclaration xmldecl = xmldoc.CreateXmlDeclaration("1.0", null, null);
                    xmldoc.AppendChild(xmldecl);

                    // Создаём корневой элемент
                    XmlElement xRoot = xmldoc.CreateElement("post"); // <post></post>
                    // The root is named "post"; loadXMLFile and editXMLFile use whatever root
                    // element exists and do not check its name.
                    xmldoc.AppendChild(xRoot);

                    System.Collections.IDictionaryEnumerator enumerator = tagsVals.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        // One child element per key, in insertion order, holding the value's
                        // string form.
                        XmlElement elem = xmldoc.CreateElement(enumerator.Key.ToString());
                        elem.InnerText = enumerator.Value.ToString();

                        xRoot.AppendChild(elem);
                    }

                    // Сохраняем в файл
                    xmldoc.Save(filename);
                }
            }

            catch (Exception)
            {
                return false;
            }


            return true;
        }

        private void button_wpuniparser_Click(object sender, EventArgs e)
        {
            // Starts a process for this fixed address.
            System.Diagnostics.Process.Start("http://parser-tools.example/products/wp-uniparser/");
        }

        private void button1_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://parser-tools.example/services/parser-writing/");
        }

        private void button_DLEparse_Click(object sender, EventArgs e)
        {

            System.Diagnostics.Process.Start("http://parser-tools.example/products/autorefresh-parser/");
        }

        private void button_xparser_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://parser-tools.example/products/x-parser-pro/");
        }

        private void textBox_Regex_TextChanged(object sender, EventArgs e)
        {

        }

        private void richTextBox_code_TextChanged(object sender, EventArgs e)
        {

        }

        private void textBox_URL_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Moves focus back to the find button.
        /// </summary>
        private void comboBox_group_SelectedIndexChanged(object sender, EventArgs e)
        {

            button_Match.Focus();
        }

        /// <summary>
        /// Replaces every match with the literal replacement text; $1-style group references are
        /// not expanded because the text is spliced in directly. For "a1 b1", pattern \d and
        /// replacement X, the result is "aX bX", with X highlighted at 1 and 4.
        /// </summary>
        private void button_Replace_Click(object sender, EventArgs e)
        {
            var result = "";
            // сбрасываем форматирование
            richTextBox_code.SelectionStart = 0;
            // Clears earlier highlights as the find handler does, before validation.
            richTextBox_code.SelectionLength = richTextBox_code.Text.Length;
            richTextBox_code.SelectionColor = Color.Black;
            richTextBox_code.SelectionFont = new Font(richTextBox_code.Font, FontStyle.Regular);
            richTextBox_code.SelectionLength = 0;

            // проверка ввода
            if (String.IsNullOrEmpty(richTextBox_code.Text.Trim()) || String.IsNullOrEmpty(textBox_Regex.Text.Trim()))
            {
                MessageBox.Show("Перед заменой нужно ввести регулярное выражение и текст для анализа");
                return;
            }

            //ключ - позиция начала вхождения, значение - длина соответствующего найденному выражению замещения.
            var replaceMatches = new OrderedDictionary();
            bool unempty = false;

            try
            {
                Regex lookin = new Regex(textBox_Regex.Text, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                var replacement = richTextBox_Replace.Text;


                // An invalid pattern throws when the Regex is built and is reported by the catch.
                if (lookin.IsMatch(richTextBox_code.Text))
                {
                    var results = FindSubstrings(richTextBox_code.Text, textBox_Regex.Text, false);
                    var startIndex = 0;


                    foreach (var match in results)
                    {
                        var value = match.Groups[0].ToString();
                        if (String.IsNullOrEmpty(value.Trim()) == false)
                        {
                            unempty = true;
                        }

                        if (!String.IsNullOrEmpty(value) && value.Length > 0)
                        {
                          
                            // Match texts come from the original text, but the lookup runs in the
                            // partly replaced text, starting after the last inserted replacement
                            // so the inserted text is not searched again.
                            startIndex = richTextBox_code.Text.IndexOf(value, startIndex);

                            // Assigning Text on each splice rebuilds the content, so highlighting
                            // is deferred until all splices are done.
                            if (startIndex != -1)
                            {
                                //Заменяем все найденное на указанный код сразу (т.е в форму в текущий момент)
                                //в список ставляем для визуального высделения после замены
                                richTextBox_code.Text = ReplaceSubstrOnSpecifiedPosition(richTextBox_code.Text, replacement, startIndex, value.Length);
                                // The key is the start in the replaced text and the value is the
                                // replacement length. The highlight loop below reuses both
                                // directly. Matches removed side by side share one start, so it
                                // is set by key (object), not added or set by position (int).
                                replaceMatches[(object)startIndex] = replacement.Length;

                                // In "a1 b1", the first splice at 1 moves startIndex to 2, and the
                                // next lookup finds the second "1" at 4.
                                startIndex += replacement.Length;
                            }
                        }
                    }
                    //делаем подсветку замены

                    if (unempty == true)
                    {
                        // Keys and values are already positions and lengths in the final text, so
                        // they are applied without any shifting.
                        foreach( System.Collections.DictionaryEntry pair in replaceMatches)
                        {
                           richTextBox_code.SelectionStart = (int)pair.Key;
                           richTextBox_code.SelectionLength = (int)pair.Value;
                           richTextBox_code.SelectionColor = Color.Red;
                           richTextBox_code.SelectionFont = new Font(richTextBox_code.Font, FontStyle.Bold);
                            
                        }

                        result = "Сделано ";
                        // Reports the number of regex matches, which can exceed the number of
                        // splices when matches are empty or their text was not found.
                        result += results.Count().ToString();
                        result += " замен";
                        label_Info.Text = result;
                        label_Info.Visible = true;
                    }
                    richTextBox_code.SelectionLength = 0;
                }
                else
                {
                    MessageBox.Show("Совпадений для замены не найдено");
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }
        }


        /// <summary>
        /// Returns the text before searchStartPos, then replace, then the text after the removed
        /// span: ("hello", "J", 0, 1) gives "Jello".
        /// </summary>
        private string ReplaceSubstrOnSpecifiedPosition(string text, string replace, int searchStartPos, int length)
        {
            try
            {
                // An out-of-range start or length throws here or on the next line.
                var part1 = text.Substring(0, searchStartPos);
                var part2 = text.Substring(searchStartPos + length);

                var result = part1;
                result += replace;
                result += part2;

                return result;
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
                // On failure, the message is shown and the original text is returned unchanged.
                return text;
            }
        }

        /// <summary>
        /// Renders the text box content as a page in the embedded browser, replacing what it
        /// showed.
        /// </summary>
        private void button_LoadCodeVisa_Click(object sender, EventArgs e)
        {
            //отображаем код в браузере
            try
            {



                // Assigning DocumentText loads the string as the browser's document rather than
                // navigating to a URL.
                webBrowser1.DocumentText = richTextBox_code.Text;

                

            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }
        }
    }
}
