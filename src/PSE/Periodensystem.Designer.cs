using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PSE
{
    partial class Periodensystem
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Periodensystem));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.serieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.serieToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.iUPACToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.schaleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.serieToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(284, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // serieToolStripMenuItem
            // 
            this.serieToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.serieToolStripMenuItem1,
            this.iUPACToolStripMenuItem,
            this.schaleToolStripMenuItem});
            this.serieToolStripMenuItem.Name = "serieToolStripMenuItem";
            this.serieToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.serieToolStripMenuItem.Text = "Serie";
            // 
            // serieToolStripMenuItem1
            // 
            this.serieToolStripMenuItem1.Name = "serieToolStripMenuItem1";
            this.serieToolStripMenuItem1.Size = new System.Drawing.Size(108, 22);
            this.serieToolStripMenuItem1.Text = "Serie";
            this.serieToolStripMenuItem1.Click += new System.EventHandler(this.serieToolStripMenuItem1_Click);
            // 
            // iUPACToolStripMenuItem
            // 
            this.iUPACToolStripMenuItem.Name = "iUPACToolStripMenuItem";
            this.iUPACToolStripMenuItem.Size = new System.Drawing.Size(108, 22);
            this.iUPACToolStripMenuItem.Text = "IUPAC";
            this.iUPACToolStripMenuItem.Click += new System.EventHandler(this.iUPACToolStripMenuItem_Click);
            // 
            // schaleToolStripMenuItem
            // 
            this.schaleToolStripMenuItem.Name = "schaleToolStripMenuItem";
            this.schaleToolStripMenuItem.Size = new System.Drawing.Size(108, 22);
            this.schaleToolStripMenuItem.Text = "Schale";
            this.schaleToolStripMenuItem.Click += new System.EventHandler(this.schaleToolStripMenuItem_Click);
            // 
            // Periodensystem
            // 
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Periodensystem";
            this.Text = "Periodensystem der Elemente";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Periodensystem_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Periodensystem_FormClosed);
            this.Load += new System.EventHandler(this.Periodensystem_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void Periodensystem_FormClosing(object sender, FormClosingEventArgs e)
        {
            bShown = false;
            this.Hide();
            if (e.CloseReason == CloseReason.UserClosing)
                e.Cancel = true;
        }

        private void Periodensystem_FormClosed(object sender, FormClosedEventArgs e)
        {
            
        }

        private void serieToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            foreach(Element E in Elemente)
            {
                E.SetFarbe("Serie");
            }
        }

        private void iUPACToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Element E in Elemente)
            {
                E.SetFarbe("IUPAC");
            }
        }

        private void schaleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Element E in Elemente)
            {
                E.SetFarbe("Schale");
            }
        }

        private void Periodensystem_Load(object sender, EventArgs e)
        {
            
        }



        private void serialisieren()
        {
            
        }
    }
}
