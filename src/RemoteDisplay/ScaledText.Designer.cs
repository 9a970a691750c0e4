namespace RemoteDisplay
{
    partial class ScaledText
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
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.SuspendLayout();
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vScrollBar1.Location = new System.Drawing.Point(838, 0);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(17, 401);
            this.vScrollBar1.TabIndex = 1;
            this.vScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar1_Scroll);
            this.vScrollBar1.ValueChanged += new System.EventHandler(this.vScrollBar1_ValueChanged);
            // 
            // ScaledText
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.vScrollBar1);
            this.ForeColor = System.Drawing.Color.Green;
            this.Name = "ScaledText";
            this.Size = new System.Drawing.Size(855, 401);
            this.Load += new System.EventHandler(this.ScaledText_Load);
            this.Scroll += new System.Windows.Forms.ScrollEventHandler(this.ScaledText_Scroll);
            this.Click += new System.EventHandler(this.ScaledText_Click);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ScaledText_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ScaledText_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ScaledText_MouseUp);
            this.Resize += new System.EventHandler(this.ScaledText_Resize);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.VScrollBar vScrollBar1;

    }
}
