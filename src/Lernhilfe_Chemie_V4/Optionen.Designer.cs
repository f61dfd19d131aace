namespace Lernhilfe_Chemie_V4
{
    partial class Optionen
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Optionen));
            this.BSpeichern = new System.Windows.Forms.Button();
            this.GBNachkommastellen = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.TBZustandsänderung_Nachkomma = new System.Windows.Forms.TextBox();
            this.TBTermochemie_Nachkomma = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.TBpH_Nachkomma = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.TBTitration_Nachkomma = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.TBNernste_Nachkomma = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.GBNachkommastellen.SuspendLayout();
            this.SuspendLayout();
            // 
            // BSpeichern
            // 
            this.BSpeichern.Location = new System.Drawing.Point(90, 174);
            this.BSpeichern.Name = "BSpeichern";
            this.BSpeichern.Size = new System.Drawing.Size(75, 23);
            this.BSpeichern.TabIndex = 3;
            this.BSpeichern.Text = "Speichern";
            this.BSpeichern.UseVisualStyleBackColor = true;
            this.BSpeichern.Click += new System.EventHandler(this.BSpeichern_Click);
            // 
            // GBNachkommastellen
            // 
            this.GBNachkommastellen.Controls.Add(this.TBNernste_Nachkomma);
            this.GBNachkommastellen.Controls.Add(this.label5);
            this.GBNachkommastellen.Controls.Add(this.TBTitration_Nachkomma);
            this.GBNachkommastellen.Controls.Add(this.label4);
            this.GBNachkommastellen.Controls.Add(this.TBpH_Nachkomma);
            this.GBNachkommastellen.Controls.Add(this.label3);
            this.GBNachkommastellen.Controls.Add(this.TBTermochemie_Nachkomma);
            this.GBNachkommastellen.Controls.Add(this.label2);
            this.GBNachkommastellen.Controls.Add(this.TBZustandsänderung_Nachkomma);
            this.GBNachkommastellen.Controls.Add(this.label1);
            this.GBNachkommastellen.Location = new System.Drawing.Point(12, 12);
            this.GBNachkommastellen.Name = "GBNachkommastellen";
            this.GBNachkommastellen.Size = new System.Drawing.Size(236, 156);
            this.GBNachkommastellen.TabIndex = 4;
            this.GBNachkommastellen.TabStop = false;
            this.GBNachkommastellen.Text = "Nachkommastellen";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(158, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Zustandsänderung des Systems";
            // 
            // TBZustandsänderung_Nachkomma
            // 
            this.TBZustandsänderung_Nachkomma.Location = new System.Drawing.Point(170, 19);
            this.TBZustandsänderung_Nachkomma.Name = "TBZustandsänderung_Nachkomma";
            this.TBZustandsänderung_Nachkomma.Size = new System.Drawing.Size(51, 20);
            this.TBZustandsänderung_Nachkomma.TabIndex = 1;
            this.TBZustandsänderung_Nachkomma.Leave += new System.EventHandler(this.TBZustandsänderung_Nachkomma_Leave);
            // 
            // TBTermochemie_Nachkomma
            // 
            this.TBTermochemie_Nachkomma.Location = new System.Drawing.Point(170, 45);
            this.TBTermochemie_Nachkomma.Name = "TBTermochemie_Nachkomma";
            this.TBTermochemie_Nachkomma.Size = new System.Drawing.Size(51, 20);
            this.TBTermochemie_Nachkomma.TabIndex = 3;
            this.TBTermochemie_Nachkomma.TextChanged += new System.EventHandler(this.TBTermochemie_Nachkomma_TextChanged);
            this.TBTermochemie_Nachkomma.Leave += new System.EventHandler(this.TBTermochemie_Nachkomma_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(87, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Thermochemie";
            this.label2.Click += new System.EventHandler(this.label2_Click_1);
            // 
            // TBpH_Nachkomma
            // 
            this.TBpH_Nachkomma.Location = new System.Drawing.Point(170, 71);
            this.TBpH_Nachkomma.Name = "TBpH_Nachkomma";
            this.TBpH_Nachkomma.Size = new System.Drawing.Size(51, 20);
            this.TBpH_Nachkomma.TabIndex = 5;
            this.TBpH_Nachkomma.Leave += new System.EventHandler(this.TBpH_Nachkomma_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(117, 74);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "pH-Wert";
            // 
            // TBTitration_Nachkomma
            // 
            this.TBTitration_Nachkomma.Location = new System.Drawing.Point(170, 97);
            this.TBTitration_Nachkomma.Name = "TBTitration_Nachkomma";
            this.TBTitration_Nachkomma.Size = new System.Drawing.Size(51, 20);
            this.TBTitration_Nachkomma.TabIndex = 7;
            this.TBTitration_Nachkomma.Leave += new System.EventHandler(this.TBTitration_Nachkomma_Leave);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(119, 100);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(45, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Titration";
            // 
            // TBNernste_Nachkomma
            // 
            this.TBNernste_Nachkomma.Location = new System.Drawing.Point(170, 123);
            this.TBNernste_Nachkomma.Name = "TBNernste_Nachkomma";
            this.TBNernste_Nachkomma.Size = new System.Drawing.Size(51, 20);
            this.TBNernste_Nachkomma.TabIndex = 9;
            this.TBNernste_Nachkomma.Leave += new System.EventHandler(this.TBNernste_Nachkomma_Leave);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(75, 126);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(89, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "Nernst-Gleichung";
            // 
            // Optionen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(265, 206);
            this.Controls.Add(this.GBNachkommastellen);
            this.Controls.Add(this.BSpeichern);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Optionen";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Optionen";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Optionen_FormClosing);
            this.Load += new System.EventHandler(this.Optionen_Load);
            this.Shown += new System.EventHandler(this.Optionen_Shown);
            this.GBNachkommastellen.ResumeLayout(false);
            this.GBNachkommastellen.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button BSpeichern;
        private System.Windows.Forms.GroupBox GBNachkommastellen;
        private System.Windows.Forms.TextBox TBZustandsänderung_Nachkomma;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox TBTermochemie_Nachkomma;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox TBNernste_Nachkomma;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox TBTitration_Nachkomma;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox TBpH_Nachkomma;
        private System.Windows.Forms.Label label3;
    }
}
