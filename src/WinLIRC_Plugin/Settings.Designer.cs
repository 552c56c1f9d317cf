namespace WINLIRC_PLUGIN
{
  partial class Settings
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
      this.Button_Learn = new System.Windows.Forms.Button();
      this.Btn_Save = new System.Windows.Forms.Button();
      this.Closeconfig = new System.Windows.Forms.Button();
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.label4 = new System.Windows.Forms.Label();
      this.EnLog = new System.Windows.Forms.CheckBox();
      this.IRlist = new System.Windows.Forms.ListView();
      this.MPCommand = new System.Windows.Forms.ColumnHeader();
      this.IRcommand = new System.Windows.Forms.ColumnHeader();
      this.IPbox = new System.Windows.Forms.TextBox();
      this.label5 = new System.Windows.Forms.Label();
      this.delmpir = new System.Windows.Forms.Button();
      this.label6 = new System.Windows.Forms.Label();
      this.lastir = new System.Windows.Forms.Label();
      this.label7 = new System.Windows.Forms.Label();
      this.label8 = new System.Windows.Forms.Label();
      this.label9 = new System.Windows.Forms.Label();
      this.portbox = new System.Windows.Forms.TextBox();
      this.label10 = new System.Windows.Forms.Label();
      this.repdelay = new System.Windows.Forms.NumericUpDown();
      this.IR1stEvent = new System.Windows.Forms.CheckBox();
      ((System.ComponentModel.ISupportInitialize)(this.repdelay)).BeginInit();
      this.SuspendLayout();
      // 
      // Button_Learn
      // 
      this.Button_Learn.Location = new System.Drawing.Point(481, 108);
      this.Button_Learn.Name = "Button_Learn";
      this.Button_Learn.Size = new System.Drawing.Size(117, 26);
      this.Button_Learn.TabIndex = 1;
      this.Button_Learn.Text = "Learn (off)";
      this.Button_Learn.UseVisualStyleBackColor = true;
      this.Button_Learn.Click += new System.EventHandler(this.Button_Learn_Click);
      // 
      // Btn_Save
      // 
      this.Btn_Save.Location = new System.Drawing.Point(482, 169);
      this.Btn_Save.Name = "Btn_Save";
      this.Btn_Save.Size = new System.Drawing.Size(117, 25);
      this.Btn_Save.TabIndex = 6;
      this.Btn_Save.Text = "Save Settings";
      this.Btn_Save.UseVisualStyleBackColor = true;
      this.Btn_Save.Click += new System.EventHandler(this.Btn_Save_Click);
      // 
      // Closeconfig
      // 
      this.Closeconfig.Location = new System.Drawing.Point(484, 349);
      this.Closeconfig.Name = "Closeconfig";
      this.Closeconfig.Size = new System.Drawing.Size(117, 25);
      this.Closeconfig.TabIndex = 8;
      this.Closeconfig.Text = "Close";
      this.Closeconfig.UseVisualStyleBackColor = true;
      this.Closeconfig.Click += new System.EventHandler(this.Closeconfig_Click);
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(478, 10);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(121, 13);
      this.label1.TabIndex = 9;
      this.label1.Text = "1. Enable learning mode";
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(478, 26);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(118, 13);
      this.label2.TabIndex = 10;
      this.label2.Text = "2. Select MP Command";
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(478, 42);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(93, 13);
      this.label3.TabIndex = 11;
      this.label3.Text = "3. Press IR Button";
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(478, 74);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(123, 13);
      this.label4.TabIndex = 12;
      this.label4.Text = "5. Disable learning mode";
      // 
      // EnLog
      // 
      this.EnLog.AutoSize = true;
      this.EnLog.Location = new System.Drawing.Point(482, 203);
      this.EnLog.Name = "EnLog";
      this.EnLog.Size = new System.Drawing.Size(80, 17);
      this.EnLog.TabIndex = 13;
      this.EnLog.Text = "Enable Log";
      this.EnLog.UseVisualStyleBackColor = true;
      // 
      // IRlist
      // 
      this.IRlist.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.MPCommand,
            this.IRcommand});
      this.IRlist.FullRowSelect = true;
      this.IRlist.Location = new System.Drawing.Point(3, 0);
      this.IRlist.MultiSelect = false;
      this.IRlist.Name = "IRlist";
      this.IRlist.Size = new System.Drawing.Size(472, 374);
      this.IRlist.Sorting = System.Windows.Forms.SortOrder.Ascending;
      this.IRlist.TabIndex = 14;
      this.IRlist.UseCompatibleStateImageBehavior = false;
      this.IRlist.View = System.Windows.Forms.View.Details;
      // 
      // MPCommand
      // 
      this.MPCommand.Text = "MP Command";
      this.MPCommand.Width = 230;
      // 
      // IRcommand
      // 
      this.IRcommand.Text = "IR Command";
      this.IRcommand.Width = 210;
      // 
      // IPbox
      // 
      this.IPbox.Location = new System.Drawing.Point(484, 272);
      this.IPbox.Name = "IPbox";
      this.IPbox.Size = new System.Drawing.Size(78, 20);
      this.IPbox.TabIndex = 15;
      this.IPbox.Text = "127.0.0.1";
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Location = new System.Drawing.Point(481, 255);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(17, 13);
      this.label5.TabIndex = 16;
      this.label5.Text = "IP";
      // 
      // delmpir
      // 
      this.delmpir.Location = new System.Drawing.Point(482, 138);
      this.delmpir.Name = "delmpir";
      this.delmpir.Size = new System.Drawing.Size(117, 26);
      this.delmpir.TabIndex = 17;
      this.delmpir.Text = "Delete MP<>IR";
      this.delmpir.UseVisualStyleBackColor = true;
      this.delmpir.Click += new System.EventHandler(this.delmpir_Click);
      // 
      // label6
      // 
      this.label6.AutoSize = true;
      this.label6.Location = new System.Drawing.Point(0, 377);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(91, 13);
      this.label6.TabIndex = 18;
      this.label6.Text = "Last IR Command";
      // 
      // lastir
      // 
      this.lastir.AutoSize = true;
      this.lastir.Location = new System.Drawing.Point(97, 377);
      this.lastir.Name = "lastir";
      this.lastir.Size = new System.Drawing.Size(10, 13);
      this.lastir.TabIndex = 19;
      this.lastir.Text = "-";
      // 
      // label7
      // 
      this.label7.AutoSize = true;
      this.label7.Location = new System.Drawing.Point(478, 58);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(75, 13);
      this.label7.TabIndex = 20;
      this.label7.Text = "4. Repeat 2+3";
      // 
      // label8
      // 
      this.label8.AutoSize = true;
      this.label8.Location = new System.Drawing.Point(478, 90);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(85, 13);
      this.label8.TabIndex = 21;
      this.label8.Text = "6. Save Settings";
      // 
      // label9
      // 
      this.label9.AutoSize = true;
      this.label9.Location = new System.Drawing.Point(557, 255);
      this.label9.Name = "label9";
      this.label9.Size = new System.Drawing.Size(26, 13);
      this.label9.TabIndex = 22;
      this.label9.Text = "Port";
      // 
      // portbox
      // 
      this.portbox.Location = new System.Drawing.Point(560, 272);
      this.portbox.Name = "portbox";
      this.portbox.Size = new System.Drawing.Size(38, 20);
      this.portbox.TabIndex = 23;
      this.portbox.Text = "8765";
      // 
      // label10
      // 
      this.label10.AutoSize = true;
      this.label10.Location = new System.Drawing.Point(481, 295);
      this.label10.Name = "label10";
      this.label10.Size = new System.Drawing.Size(92, 13);
      this.label10.TabIndex = 24;
      this.label10.Text = "Repeat delay (ms)";
      // 
      // repdelay
      // 
      this.repdelay.Location = new System.Drawing.Point(484, 311);
      this.repdelay.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
      this.repdelay.Name = "repdelay";
      this.repdelay.Size = new System.Drawing.Size(52, 20);
      this.repdelay.TabIndex = 25;
      // 
      // IR1stEvent
      // 
      this.IR1stEvent.AutoSize = true;
      this.IR1stEvent.Location = new System.Drawing.Point(482, 224);
      this.IR1stEvent.Name = "IR1stEvent";
      this.IR1stEvent.Size = new System.Drawing.Size(111, 17);
      this.IR1stEvent.TabIndex = 26;
      this.IR1stEvent.Text = "Only first IR Event";
      this.IR1stEvent.UseVisualStyleBackColor = true;
      // 
      // Settings
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(605, 393);
      this.Controls.Add(this.IR1stEvent);
      this.Controls.Add(this.repdelay);
      this.Controls.Add(this.label10);
      this.Controls.Add(this.portbox);
      this.Controls.Add(this.label9);
      this.Controls.Add(this.label8);
      this.Controls.Add(this.label7);
      this.Controls.Add(this.lastir);
      this.Controls.Add(this.label6);
      this.Controls.Add(this.delmpir);
      this.Controls.Add(this.label5);
      this.Controls.Add(this.IPbox);
      this.Controls.Add(this.IRlist);
      this.Controls.Add(this.EnLog);
      this.Controls.Add(this.label4);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.Closeconfig);
      this.Controls.Add(this.Btn_Save);
      this.Controls.Add(this.Button_Learn);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "Settings";
      this.ShowIcon = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Settings WinLirc Plugin";
      this.Shown += new System.EventHandler(this.Settings_Shown);
      ((System.ComponentModel.ISupportInitialize)(this.repdelay)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.Button Button_Learn;
    private System.Windows.Forms.Button Btn_Save;
    private System.Windows.Forms.Button Closeconfig;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label4;
    public System.Windows.Forms.CheckBox EnLog;
    private System.Windows.Forms.ColumnHeader MPCommand;
    private System.Windows.Forms.ColumnHeader IRcommand;
    public System.Windows.Forms.ListView IRlist;
    public System.Windows.Forms.TextBox IPbox;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Button delmpir;
    private System.Windows.Forms.Label label6;
    public System.Windows.Forms.Label lastir;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.Label label9;
    public System.Windows.Forms.TextBox portbox;
    private System.Windows.Forms.Label label10;
    public System.Windows.Forms.NumericUpDown repdelay;
    public System.Windows.Forms.CheckBox IR1stEvent;

  }
}
