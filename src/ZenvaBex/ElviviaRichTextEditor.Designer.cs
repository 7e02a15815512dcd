namespace ZenvaBex
{
    partial class ElviviaRichTextEditor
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.fontNameBox = new System.Windows.Forms.ComboBox();
            this.fontSizeBox = new System.Windows.Forms.ComboBox();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(464, 24);
            this.label1.TabIndex = 0;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.fontSizeBox);
            this.panel1.Controls.Add(this.fontNameBox);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 24);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(464, 27);
            this.panel1.TabIndex = 1;
            // 
            // fontNameBox
            // 
            this.fontNameBox.Location = new System.Drawing.Point(3, 3);
            this.fontNameBox.Name = "fontNameBox";
            this.fontNameBox.Size = new System.Drawing.Size(160, 21);
            this.fontNameBox.TabIndex = 0;
            this.fontNameBox.SelectedIndexChanged += new System.EventHandler(this.fontBox_SelectedIndexChanged);
            this.fontNameBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fontBox_KeyDown);
            // 
            // fontSizeBox
            // 
            this.fontSizeBox.Location = new System.Drawing.Point(169, 3);
            this.fontSizeBox.Name = "fontSizeBox";
            this.fontSizeBox.Size = new System.Drawing.Size(50, 21);
            this.fontSizeBox.TabIndex = 1;
            this.fontSizeBox.SelectedIndexChanged += new System.EventHandler(this.fontBox_SelectedIndexChanged);
            this.fontSizeBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fontBox_KeyDown);
            // 
            // richTextBox1
            // 
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox1.Location = new System.Drawing.Point(0, 51);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(464, 282);
            this.richTextBox1.TabIndex = 2;
            this.richTextBox1.Text = "";
            this.richTextBox1.SelectionChanged += new System.EventHandler(this.richTextBox1_SelectionChanged);
            // 
            // ElviviaRichTextEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label1);
            this.Name = "ElviviaRichTextEditor";
            this.Size = new System.Drawing.Size(464, 333);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox fontNameBox;
        private System.Windows.Forms.ComboBox fontSizeBox;
        public System.Windows.Forms.RichTextBox richTextBox1;
    }
}
