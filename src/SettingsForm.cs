/*
 * A settings dialog whose controls are bound to one Config object filled from the live settings.
 * Save writes that object to the config file and closes with OK; Cancel closes without writing.
 * MainForm reloads the file and calls FollowSettings only on OK. Some checkbox handlers enable or
 * disable related controls when a box changes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using PDASpeaker;

public sealed class SettingsForm : Form
{
    private System.ComponentModel.IContainer components;
    private MainMenu mainMenu1;
    private MenuItem menuItemSave;
    private MenuItem menuItemCancel;
    private TabControl tabControl;
    private TabPage pageFeatures;
    private TabPage pagePhones;
    private CheckBox checkBoxSayCaller;
    private TabPage pageDays;
    private CheckBox checkBoxSayPhone;
    private CheckBox checkBoxSayMissedCall;
    private CheckBox checkBoxSayAirplane;
    private CheckBox checkBoxSayBattery;
    private TrackBar trackBarVolume;
    /// <summary>
    /// Holds the single Config item that every checkbox and the volume bar bind to, with values
    /// written back on each property change.
    /// </summary>
    private BindingSource configBindingSource;
    private CheckBox checkBoxSigSMSCall;
    private CheckBox checkBoxSigSMSEnabled;
    private CheckBox checkBoxSayCallerInfinite;
    private CheckBox checkBoxSayCallerWait;
    private CheckBox checkBoxSayCallerBusy;

    #region CLI
    public SettingsForm()
    {
        InitializeComponent();
        // The object that LoadFrom returns becomes the source's Current item, which the Save
        // handler later writes out.
        configBindingSource.Add(new Config().LoadFrom(AppContext.settings));
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    #endregion

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.mainMenu1 = new MainMenu();
        this.menuItemSave = new MenuItem();
        this.menuItemCancel = new MenuItem();
        this.tabControl = new TabControl();
        this.pageFeatures = new TabPage();
        this.trackBarVolume = new TrackBar();
        this.checkBoxSigSMSCall = new CheckBox();
        this.checkBoxSigSMSEnabled = new CheckBox();
        this.checkBoxSayCaller = new CheckBox();
        this.checkBoxSayPhone = new CheckBox();
        this.checkBoxSayMissedCall = new CheckBox();
        this.checkBoxSayCallerInfinite = new CheckBox();
        this.checkBoxSayCallerWait = new CheckBox();
        this.pagePhones = new TabPage();
        this.checkBoxSayAirplane = new CheckBox();
        this.checkBoxSayBattery = new CheckBox();
        this.pageDays = new TabPage();
        this.checkBoxSayCallerBusy = new CheckBox();
        this.configBindingSource = new BindingSource(this.components);
        this.tabControl.SuspendLayout();
        this.pageFeatures.SuspendLayout();
        this.pagePhones.SuspendLayout();
        this.pageDays.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)this.configBindingSource).BeginInit();
        this.SuspendLayout();
        // 
        // mainMenu1
        // 
        this.mainMenu1.MenuItems.Add(this.menuItemSave);
        this.mainMenu1.MenuItems.Add(this.menuItemCancel);
        // 
        // menuItemSave
        // 
        this.menuItemSave.Text = "Сохранить";
        this.menuItemSave.Click += new EventHandler(this.menuItemSave_Click);
        // 
        // menuItemCancel
        // 
        this.menuItemCancel.Text = "Отмена";
        this.menuItemCancel.Click += new EventHandler(this.menuItemCancel_Click);
        // 
        // tabControl
        // 
        this.tabControl.Controls.Add(this.pageFeatures);
        this.tabControl.Controls.Add(this.pagePhones);
        this.tabControl.Controls.Add(this.pageDays);
        this.tabControl.Dock = DockStyle.Fill;
        this.tabControl.Location = new System.Drawing.Point(0, 0);
        this.tabControl.Name = "tabControl";
        this.tabControl.SelectedIndex = 0;
        this.tabControl.Size = new System.Drawing.Size(240, 268);
        this.tabControl.TabIndex = 0;
        // 
        // pageFeatures
        // 
        this.pageFeatures.Controls.Add(this.checkBoxSayCallerBusy);
        this.pageFeatures.Controls.Add(this.trackBarVolume);
        this.pageFeatures.Controls.Add(this.checkBoxSigSMSCall);
        this.pageFeatures.Controls.Add(this.checkBoxSigSMSEnabled);
        this.pageFeatures.Controls.Add(this.checkBoxSayCaller);
        this.pageFeatures.Controls.Add(this.checkBoxSayPhone);
        this.pageFeatures.Controls.Add(this.checkBoxSayMissedCall);
        this.pageFeatures.Controls.Add(this.checkBoxSayCallerInfinite);
        this.pageFeatures.Controls.Add(this.checkBoxSayCallerWait);
        this.pageFeatures.Location = new System.Drawing.Point(0, 0);
        this.pageFeatures.Name = "pageFeatures";
        this.pageFeatures.Size = new System.Drawing.Size(240, 245);
        this.pageFeatures.Text = "Функции";
        // 
        // trackBarVolume
        // 
        this.trackBarVolume.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.configBindingSource, "Volume", true, DataSourceUpdateMode.OnPropertyChanged));
        this.trackBarVolume.Location = new System.Drawing.Point(100, 218);
        this.trackBarVolume.Maximum = 5;
        this.trackBarVolume.Name = "trackBarVolume";
        this.trackBarVolume.Size = new System.Drawing.Size(137, 22);
        this.trackBarVolume.TabIndex = 3;
        // 
        // checkBoxSigSMSCall
        // 
        this.checkBoxSigSMSCall.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.configBindingSource, "SaySMS", true, DataSourceUpdateMode.OnPropertyChanged));
        this.checkBoxSigSMSCall.Location = new System.Drawing.Point(7, 223);
        this.checkBoxSigSMSCall.Name = "checkBoxSigSMSCall";
        this.checkBoxSigSMSCall.Size = new System.Drawing.Size(226, 20);
        this.checkBoxSigSMSCall.TabIndex = 11;
        this.checkBoxSigSMSCall.Text = "Поступление SMS";
        this.checkBoxSigSMSCall.CheckStateChanged += new EventHandler(this.checkBoxSigSMSCall_CheckStateChanged);
        // 
        // checkBoxSigSMSEnabled
        // 
        this.checkBoxSigSMSEnabled.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.configBindingSource, "SaySMSActive", true, DataSourceUpdateMode.OnPropertyChanged));
        this.checkBoxSigSMSEnabled.Location = new System.Drawing.Point(7, 117);
        this.checkBoxSigSMSEnabled.Name = "checkBoxSigSMSEnabled";
        this.checkBoxSigSMSEnabled.Size = new System.Drawing.Size(226, 20);
        this.checkBoxSigSMSEnabled.TabIndex = 10;
        this.checkBoxSigSMSEnabled.Text = "Включить";
        // 
        // checkBoxSayCaller
        // 
        this.checkBoxSayCaller.Checked = true;
        this.checkBoxSayCaller.CheckState = CheckState.Checked;
        this.checkBoxSayCaller.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.configBindingSource, "SayCaller", true, DataSourceUpdateMode.OnPropertyChanged));
        this.checkBoxSayCaller.Location = new System.Drawing.Point(83, 192);
        this.checkBoxSayCaller.Name = "checkBoxSayCaller";
        this.checkBoxSayCaller.Size = new System.Drawing.Size(226, 20);
        this.checkBoxSayCaller.TabIndex = 5;
        this.checkBoxSayCaller.Text = "Кто звонит?";
        this.checkBoxSayCaller.Visible = false;
        this.checkBoxSayCaller.Click += new EventHandler(this.checkBoxSayCaller_Click);
        // 
        // checkBoxSayPhone
        // 
        this.checkBoxSayPhone.Checked = true;
        this.checkBoxSayPhone.CheckState = CheckState.Checked;
        this.checkBoxSayPhone.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.configBindingSource, "SayConnection", true, DataSourceUpdateMode.OnPropertyChanged));
        this.checkBoxSayPhone.Location = new System.Drawing.Point(7, 33);
        this.checkBoxSayPhone.Name = "checkBoxSayPhone";
        this.checkBoxSayPhone.Size = new System.Drawing.Size(226, 20);
        this.checkBoxSayPhone.TabIndex = 4;
        this.checkBoxSayPhone.Text = "Тип сети";
        // 
        // checkBoxSayMissedCall
        // 
        this.checkBoxSayMissedCall.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.configBindingSource, "SayMissedCalls", true, DataSourceUpdateMode.OnPropertyChanged));
        this.checkBoxSayMissedCall.Location = new System.Drawing.Point(7, 143);
        this.checkBoxSayMissedCall.Name = "checkBoxSayMissedCall";
        this.checkBoxSayMissedCall.Size = new System.Drawing.Size(226, 20);
        this.checkBoxSayMissedCall.TabIndex = 2;
        this.checkBoxSayMissedCall.Text = "Пропущенные вызовы";
        // 
        // checkBoxSayCallerInfinite
        // 
        this.checkBoxSayCallerInfinite.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.configBindingSource, "SayCallerInfinite", true, DataSourceUpdateMode.OnPropertyChanged));
        this.checkBoxSayCallerInfinite.Location = new System.Drawing.Point(7, 91);
        this.checkBoxSayCallerInfinite.Name = "checkBoxSayCallerInfinite";
        this.checkBoxSayCallerInfinite.Size = new System.Drawing.Size(226, 20);
        this.checkBoxSayCallerInfinite.TabIndex = 1;
        this.checkBoxSayCallerInfinite.Text = "Бесконечно";
        // 
        // checkBoxSayCallerWait
        // 
        this.checkBoxSayCallerWait.Checked = true;
        this.checkBoxSayCallerWait.CheckState = CheckState.Checked;
        this.checkBoxSayCallerWait.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.configBindingSource, "SayCallerWait", true, DataSourceUpdateMode.OnPropertyChanged));
        this.checkBoxSayCallerWait.Location = new System.Drawing.Point(7, 7);
        this.checkBoxSayCallerWait.Name = "checkBoxSayCallerWait";
        this.checkBoxSayCallerWait.Size = new System.Drawing.Size(226, 20);
        this.checkBoxSayCallerWait.TabIndex = 0;
        this.checkBoxSayCallerWait.Text = "Дешифровать номер";
        this.checkBoxSayCallerWait.CheckStateChanged += new EventHandler(this.checkBoxSayCallerWait_CheckStateChanged);
        // 
        // pagePhones
        // 
        this.pagePhones.Controls.Add(this.checkBoxSayAirplane);
        this.pagePhones.Location = new System.Drawing.Point(0, 0);
        this.pagePhones.Name = "pagePhones";
        this.pagePhones.Size = new System.Drawing.Size(232, 242);
        this.pagePhones.Text = "Карточки";
        // 
        // checkBoxSayAirplane
        // 
        this.checkBoxSayAirplane.Checked = true;
        this.checkBoxSayAirplane.CheckState = CheckState.Checked;
        this.checkBoxSayAirplane.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.configBindingSource, "SayPhone", true, DataSourceUpdateMode.OnPropertyChanged));
        this.checkBoxSayAirplane.Location = new System.Drawing.Point(7, 7);
        this.checkBoxSayAirplane.Name = "checkBoxSayAirplane";
        this.checkBoxSayAirplane.Size = new System.Drawing.Size(226, 20);
        this.checkBoxSayAirplane.TabIndex = 0;
        this.checkBoxSayAirplane.Text = "Вперед на льгот-карточках";
        // 
        // pageDays
        // 
        this.pageDays.Controls.Add(this.checkBoxSayBattery);
        this.pageDays.Location = new System.Drawing.Point(0, 0);
        this.pageDays.Name = "pageDays";
        this.pageDays.Size = new System.Drawing.Size(232, 242);
        this.pageDays.Text = "Уведомления";
        // 
        // checkBoxSayBattery
        // 
        this.checkBoxSayBattery.Checked = true;
        this.checkBoxSayBattery.CheckState = CheckState.Checked;
        this.checkBoxSayBattery.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.configBindingSource, "SayBattery", true, DataSourceUpdateMode.OnPropertyChanged));
        this.checkBoxSayBattery.Location = new System.Drawing.Point(7, 7);
        this.checkBoxSayBattery.Name = "checkBoxSayBattery";
        this.checkBoxSayBattery.Size = new System.Drawing.Size(226, 20);
        this.checkBoxSayBattery.TabIndex = 0;
        this.checkBoxSayBattery.Text = "Низкий заряд батареи";
        // 
        // checkBoxSayCallerBusy
        // 
        this.checkBoxSayCallerBusy.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.configBindingSource, StringTable.LookupString(1819447881), true, DataSourceUpdateMode.OnPropertyChanged));
        this.checkBoxSayCallerBusy.Location = new System.Drawing.Point(7, 65);
        this.checkBoxSayCallerBusy.Name = StringTable.LookupString(1819450486);
        this.checkBoxSayCallerBusy.Size = new System.Drawing.Size(226, 20);
        this.checkBoxSayCallerBusy.TabIndex = 12;
        this.checkBoxSayCallerBusy.Text = StringTable.LookupString(1819450471);
        this.checkBoxSayCallerBusy.CheckStateChanged += new EventHandler(this.checkBoxSayCallerBusy_CheckStateChanged);
        // 
        // configBindingSource
        // 
        this.configBindingSource.DataSource = typeof(PDASpeaker.Config);
        // 
        // MainForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.AutoScroll = true;
        this.ClientSize = new System.Drawing.Size(240, 268);
        this.ControlBox = false;
        this.Controls.Add(this.tabControl);
        this.Menu = this.mainMenu1;
        this.Name = "MainForm";
        this.Text = "Настройка";
        this.tabControl.ResumeLayout(false);
        this.pageFeatures.ResumeLayout(false);
        this.pagePhones.ResumeLayout(false);
        this.pageDays.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)this.configBindingSource).EndInit();
        this.ResumeLayout(false);

    }

    #endregion

    #region Events Handlers
    private void menuItemSave_Click(object sender, EventArgs e)
    {
        // Commits any edit still pending in a bound control so that it reaches the Config before
        // it is written.
        configBindingSource.EndEdit();
        (configBindingSource.Current as Config).SaveTo(AppContext.configFilePath);
        // The OK result is what makes MainForm reload the file and rebuild its interceptor and
        // state.
        DialogResult = DialogResult.OK;
        Close();
    }

    private void menuItemCancel_Click(object sender, EventArgs e)
    {
        // Nothing is written, so the file and the live settings stay as they were.
        DialogResult = DialogResult.Cancel;
        Close();
    }

    private void checkBoxSigSMSCall_CheckStateChanged(object sender, EventArgs e)
    {
        // The volume bar is enabled while the SMS box that raised the event is checked.
        trackBarVolume.Enabled = checkBoxSigSMSCall.Checked;
    }

    private void checkBoxSayCaller_Click(object sender, EventArgs e)
    {

    }

    private void checkBoxSayCallerWait_CheckStateChanged(object sender, EventArgs e)
    {
        // The network-type box can be used only while the number box is checked.
        checkBoxSayPhone.Enabled = checkBoxSayCallerWait.Checked;
    }
    #endregion

    private void checkBoxSayCallerBusy_CheckStateChanged(object sender, EventArgs e)
    {
        // A checked busy box disables these three boxes, but their checked values and bindings
        // stay as they are.
        checkBoxSayCallerInfinite.Enabled = !checkBoxSayCallerBusy.Checked;
        checkBoxSigSMSEnabled.Enabled = !checkBoxSayCallerBusy.Checked;
        checkBoxSayMissedCall.Enabled = !checkBoxSayCallerBusy.Checked;
    }
}
