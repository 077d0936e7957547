using System;
using System.Windows.Forms;

public sealed partial class MainForm
{
    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.mainMenu1 = new MainMenu();
        this.menuItemStart = new MenuItem();
        this.menuItemConfig = new MenuItem();
        this.menuItemSay = new MenuItem();
        this.menuItemAbout = new MenuItem();
        this.menuItemExit = new MenuItem();
        this.contextMenuTrayIcon = new ContextMenu();
        this.menuItemIconStart = new MenuItem();
        this.menuItemIconConfig = new MenuItem();
        this.menuItemIconSay = new MenuItem();
        this.menuItemIconExpand = new MenuItem();
        this.menuItemIconAbout = new MenuItem();
        this.menuItemIconAutorun = new MenuItem();
        this.menuItemIconSeparator = new MenuItem();
        this.menuItemIconExit = new MenuItem();
        this.textBoxInfo = new TextBox();
        this.SuspendLayout();
        // 
        // mainMenu1
        // 
        this.mainMenu1.MenuItems.Add(this.menuItemStart);
        this.mainMenu1.MenuItems.Add(this.menuItemConfig);
        this.mainMenu1.MenuItems.Add(this.menuItemSay);
        this.mainMenu1.MenuItems.Add(this.menuItemAbout);
        this.mainMenu1.MenuItems.Add(this.menuItemExit);
        // 
        // menuItemStart
        // 
        this.menuItemStart.Text = "Старт";
        this.menuItemStart.Click += new EventHandler(this.menuItemStart_Click);
        // 
        // menuItemConfig
        // 
        this.menuItemConfig.Text = "Настройка";
        this.menuItemConfig.Click += new EventHandler(this.menuItemConfig_Click);
        // 
        // menuItemSay
        // 
        this.menuItemSay.Text = "Сказать";
        this.menuItemSay.Click += new EventHandler(this.menuItemSay_Click);
        // 
        // menuItemAbout
        // 
        this.menuItemAbout.Text = "О программе";
        this.menuItemAbout.Click += new EventHandler(this.menuItemAbout_Click);
        // 
        // menuItemExit
        // 
        this.menuItemExit.Text = "Выход";
        this.menuItemExit.Click += new EventHandler(this.menuItemExit_Click);
        // 
        // contextMenuTrayIcon
        // 
        this.contextMenuTrayIcon.MenuItems.Add(this.menuItemIconStart);
        this.contextMenuTrayIcon.MenuItems.Add(this.menuItemIconConfig);
        this.contextMenuTrayIcon.MenuItems.Add(this.menuItemIconSay);
        this.contextMenuTrayIcon.MenuItems.Add(this.menuItemIconExpand);
        this.contextMenuTrayIcon.MenuItems.Add(this.menuItemIconAbout);
        this.contextMenuTrayIcon.MenuItems.Add(this.menuItemIconAutorun);
        this.contextMenuTrayIcon.MenuItems.Add(this.menuItemIconSeparator);
        this.contextMenuTrayIcon.MenuItems.Add(this.menuItemIconExit);
        // 
        // menuItemIconStart
        // 
        this.menuItemIconStart.Text = "Старт";
        this.menuItemIconStart.Click += new EventHandler(this.menuItemStart_Click);
        // 
        // menuItemIconConfig
        // 
        this.menuItemIconConfig.Text = "Настройка";
        this.menuItemIconConfig.Click += new EventHandler(this.menuItemConfig_Click);
        // 
        // menuItemIconSay
        // 
        this.menuItemIconSay.Text = "Сказать";
        this.menuItemIconSay.Click += new EventHandler(this.menuItemSay_Click);
        // 
        // menuItemIconExpand
        // 
        this.menuItemIconExpand.Text = "Развернуть";
        this.menuItemIconExpand.Click += new EventHandler(this.menuItemIconExpand_Click);
        // 
        // menuItemIconAbout
        // 
        this.menuItemIconAbout.Text = "О программе";
        this.menuItemIconAbout.Click += new EventHandler(this.menuItemAbout_Click);
        // 
        // menuItemIconAutorun
        // 
        this.menuItemIconAutorun.Text = "Автозапуск";
        this.menuItemIconAutorun.Click += new EventHandler(this.menuItemIconAutorun_Click);
        // 
        // menuItemIconSeparator
        // 
        this.menuItemIconSeparator.Text = "-";
        // 
        // menuItemIconExit
        // 
        this.menuItemIconExit.Text = "Выход";
        this.menuItemIconExit.Click += new EventHandler(this.menuItemExit_Click);
        // 
        // textBoxInfo
        // 
        this.textBoxInfo.Dock = DockStyle.Fill;
        this.textBoxInfo.Location = new System.Drawing.Point(0, 0);
        this.textBoxInfo.Multiline = true;
        this.textBoxInfo.Name = "textBoxInfo";
        this.textBoxInfo.ReadOnly = true;
        this.textBoxInfo.Size = new System.Drawing.Size(240, 268);
        this.textBoxInfo.TabIndex = 0;
        // 
        // MainForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = AutoScaleMode.Dpi;
        this.ClientSize = new System.Drawing.Size(240, 268);
        this.Controls.Add(this.textBoxInfo);
        this.Menu = this.mainMenu1;
        this.Name = "MainForm";
        this.Text = "Голос";
        this.ResumeLayout(false);

    }

    #endregion
}
