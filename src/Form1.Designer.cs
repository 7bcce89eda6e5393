namespace RegexTester
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.textBox_Regex = new System.Windows.Forms.TextBox();
            this.richTextBox_code = new System.Windows.Forms.RichTextBox();
            this.RegexL = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.button_Match = new System.Windows.Forms.Button();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.button_Load = new System.Windows.Forms.Button();
            this.button_LoadCode = new System.Windows.Forms.Button();
            this.textBox_URL = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.richTextBoxFirstInsGroup = new System.Windows.Forms.RichTextBox();
            this.button_Replace = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.richTextBox_Replace = new System.Windows.Forms.RichTextBox();
            this.label_Info = new System.Windows.Forms.Label();
            this.button_Save = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.button_LoadCodeVisa = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBox_Regex
            // 
            this.textBox_Regex.Location = new System.Drawing.Point(9, 33);
            this.textBox_Regex.Name = "textBox_Regex";
            this.textBox_Regex.Size = new System.Drawing.Size(279, 20);
            this.textBox_Regex.TabIndex = 0;
            this.textBox_Regex.Text = "<a\\s.*?href=[\'\"](.+?)[\'\"].*?>";
            this.textBox_Regex.TextChanged += new System.EventHandler(this.textBox_Regex_TextChanged);
            // 
            // richTextBox_code
            // 
            this.richTextBox_code.HideSelection = false;
            this.richTextBox_code.Location = new System.Drawing.Point(6, 105);
            this.richTextBox_code.Name = "richTextBox_code";
            this.richTextBox_code.Size = new System.Drawing.Size(282, 292);
            this.richTextBox_code.TabIndex = 1;
            this.richTextBox_code.Text = "";
            this.richTextBox_code.TextChanged += new System.EventHandler(this.richTextBox_code_TextChanged);
            // 
            // RegexL
            // 
            this.RegexL.AutoSize = true;
            this.RegexL.Location = new System.Drawing.Point(9, 16);
            this.RegexL.Name = "RegexL";
            this.RegexL.Size = new System.Drawing.Size(127, 13);
            this.RegexL.TabIndex = 2;
            this.RegexL.Text = "Регулярное выражение";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 89);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(103, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Текст для анализа";
            // 
            // button_Match
            // 
            this.button_Match.Location = new System.Drawing.Point(6, 59);
            this.button_Match.Name = "button_Match";
            this.button_Match.Size = new System.Drawing.Size(75, 26);
            this.button_Match.TabIndex = 4;
            this.button_Match.Text = "Найти";
            this.button_Match.UseVisualStyleBackColor = true;
            this.button_Match.Click += new System.EventHandler(this.button_Match_Click);
            // 
            // webBrowser1
            // 
            this.webBrowser1.Location = new System.Drawing.Point(6, 59);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ScriptErrorsSuppressed = true;
            this.webBrowser1.Size = new System.Drawing.Size(583, 467);
            this.webBrowser1.TabIndex = 8;
            this.webBrowser1.Url = new System.Uri("http://parser-tools.example", System.UriKind.Absolute);
            // 
            // button_Load
            // 
            this.button_Load.Location = new System.Drawing.Point(359, 33);
            this.button_Load.Name = "button_Load";
            this.button_Load.Size = new System.Drawing.Size(75, 24);
            this.button_Load.TabIndex = 9;
            this.button_Load.Text = "Загрузить";
            this.button_Load.UseVisualStyleBackColor = true;
            this.button_Load.Click += new System.EventHandler(this.button_Load_Click);
            // 
            // button_LoadCode
            // 
            this.button_LoadCode.Location = new System.Drawing.Point(297, 273);
            this.button_LoadCode.Name = "button_LoadCode";
            this.button_LoadCode.Size = new System.Drawing.Size(26, 35);
            this.button_LoadCode.TabIndex = 10;
            this.button_LoadCode.Text = "<";
            this.button_LoadCode.UseVisualStyleBackColor = true;
            this.button_LoadCode.Click += new System.EventHandler(this.button_LoadCode_Click);
            // 
            // textBox_URL
            // 
            this.textBox_URL.Location = new System.Drawing.Point(6, 33);
            this.textBox_URL.Name = "textBox_URL";
            this.textBox_URL.Size = new System.Drawing.Size(347, 20);
            this.textBox_URL.TabIndex = 11;
            this.textBox_URL.Text = "http://parser-tools.example";
            this.textBox_URL.TextChanged += new System.EventHandler(this.textBox_URL_TextChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.richTextBoxFirstInsGroup);
            this.groupBox1.Controls.Add(this.button_Replace);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.richTextBox_Replace);
            this.groupBox1.Controls.Add(this.label_Info);
            this.groupBox1.Controls.Add(this.button_Save);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.RegexL);
            this.groupBox1.Controls.Add(this.richTextBox_code);
            this.groupBox1.Controls.Add(this.textBox_Regex);
            this.groupBox1.Controls.Add(this.button_Match);
            this.groupBox1.Location = new System.Drawing.Point(3, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(293, 535);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Тестирование регулярных выражений";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 400);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(141, 13);
            this.label4.TabIndex = 14;
            this.label4.Text = "Первая вложенная группа";
            // 
            // richTextBoxFirstInsGroup
            // 
            this.richTextBoxFirstInsGroup.Location = new System.Drawing.Point(5, 419);
            this.richTextBoxFirstInsGroup.Name = "richTextBoxFirstInsGroup";
            this.richTextBoxFirstInsGroup.Size = new System.Drawing.Size(283, 33);
            this.richTextBoxFirstInsGroup.TabIndex = 13;
            this.richTextBoxFirstInsGroup.Text = "";
            // 
            // button_Replace
            // 
            this.button_Replace.Location = new System.Drawing.Point(5, 506);
            this.button_Replace.Name = "button_Replace";
            this.button_Replace.Size = new System.Drawing.Size(75, 26);
            this.button_Replace.TabIndex = 12;
            this.button_Replace.Text = "Заменить";
            this.button_Replace.UseVisualStyleBackColor = true;
            this.button_Replace.Click += new System.EventHandler(this.button_Replace_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 451);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(101, 13);
            this.label9.TabIndex = 11;
            this.label9.Text = "Текст для замены";
            // 
            // richTextBox_Replace
            // 
            this.richTextBox_Replace.Location = new System.Drawing.Point(5, 470);
            this.richTextBox_Replace.Name = "richTextBox_Replace";
            this.richTextBox_Replace.Size = new System.Drawing.Size(283, 33);
            this.richTextBox_Replace.TabIndex = 10;
            this.richTextBox_Replace.Text = "";
            // 
            // label_Info
            // 
            this.label_Info.AutoSize = true;
            this.label_Info.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_Info.Location = new System.Drawing.Point(100, 66);
            this.label_Info.Name = "label_Info";
            this.label_Info.Size = new System.Drawing.Size(2, 15);
            this.label_Info.TabIndex = 9;
            // 
            // button_Save
            // 
            this.button_Save.Location = new System.Drawing.Point(213, 62);
            this.button_Save.Name = "button_Save";
            this.button_Save.Size = new System.Drawing.Size(75, 40);
            this.button_Save.TabIndex = 7;
            this.button_Save.Text = "Сохранить настройки";
            this.button_Save.UseVisualStyleBackColor = true;
            this.button_Save.Click += new System.EventHandler(this.button_Save_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.textBox_URL);
            this.groupBox2.Controls.Add(this.button_Load);
            this.groupBox2.Controls.Add(this.webBrowser1);
            this.groupBox2.Location = new System.Drawing.Point(324, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(597, 532);
            this.groupBox2.TabIndex = 13;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Загрузка вебстраницы";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(81, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "URL страницы";
            // 
            // button_LoadCodeVisa
            // 
            this.button_LoadCodeVisa.Location = new System.Drawing.Point(297, 314);
            this.button_LoadCodeVisa.Name = "button_LoadCodeVisa";
            this.button_LoadCodeVisa.Size = new System.Drawing.Size(26, 35);
            this.button_LoadCodeVisa.TabIndex = 15;
            this.button_LoadCodeVisa.Text = ">";
            this.button_LoadCodeVisa.UseVisualStyleBackColor = true;
            this.button_LoadCodeVisa.Click += new System.EventHandler(this.button_LoadCodeVisa_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(929, 551);
            this.Controls.Add(this.button_LoadCodeVisa);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button_LoadCode);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.Text = "Тестилка регулярных выражений";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox textBox_Regex;
        private System.Windows.Forms.RichTextBox richTextBox_code;
        private System.Windows.Forms.Label RegexL;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button_Match;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.Button button_Load;
        private System.Windows.Forms.Button button_LoadCode;
        private System.Windows.Forms.TextBox textBox_URL;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button_Save;
        private System.Windows.Forms.Label label_Info;
        private System.Windows.Forms.Button button_Replace;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.RichTextBox richTextBox_Replace;
        private System.Windows.Forms.Button button_LoadCodeVisa;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RichTextBox richTextBoxFirstInsGroup;
    }
}
