using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

public sealed partial class AboutForm : Form
{
    private System.ComponentModel.IContainer components;
    private MainMenu mainMenu1;

    private Label labelExamples;
    private Label labelEngine;
    private MenuItem menuItemOK;
    private TextBox textBoxMessage;
    private Label labelCallerType1;
    private TextBox textBoxPhone;
    private Label labelCallerType0;
    private Label labelName2;
    private Label labelName1;
    private Label labelName3;
    private Label labelName4;
    private LinkLabel linkLabelText;

    public AboutForm()
    {
        InitializeComponent();
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.mainMenu1 = new MainMenu();
        this.menuItemOK = new MenuItem();
        this.labelName1 = new Label();
        this.labelName2 = new Label();
        this.labelName3 = new Label();
        this.labelName4 = new Label();
        this.labelExamples = new Label();
        this.labelCallerType0 = new Label();
        this.textBoxPhone = new TextBox();
        this.labelCallerType1 = new Label();
        this.textBoxMessage = new TextBox();
        this.labelEngine = new Label();
        this.linkLabelText = new LinkLabel();
        this.SuspendLayout();
        // 
        // mainMenu1
        // 
        this.mainMenu1.MenuItems.Add(this.menuItemOK);
        // 
        // menuItemOK
        // 
        this.menuItemOK.Text = "OK";
        this.menuItemOK.Click += new System.EventHandler(this.menuItemOK_Click);
        // 
        // labelName1
        // 
        this.labelName1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
        this.labelName1.Location = new System.Drawing.Point(7, 7);
        this.labelName1.Name = "labelName1";
        this.labelName1.Size = new System.Drawing.Size(226, 20);
        this.labelName1.Text = "PDASpeaker";
        // 
        // labelName2
        // 
        this.labelName2.Location = new System.Drawing.Point(7, 30);
        this.labelName2.Name = "labelName2";
        this.labelName2.Size = new System.Drawing.Size(226, 20);
        this.labelName2.Text = "Версия 1.0";
        // 
        // labelName3
        // 
        this.labelName3.Location = new System.Drawing.Point(7, 53);
        this.labelName3.Name = "labelName3";
        this.labelName3.Size = new System.Drawing.Size(226, 20);
        this.labelName3.Text = "Читает вслух входящие SMS";
        // 
        // labelName4
        // 
        this.labelName4.Location = new System.Drawing.Point(7, 73);
        this.labelName4.Name = "labelName4";
        this.labelName4.Size = new System.Drawing.Size(226, 20);
        this.labelName4.Text = "и номера звонящих.";
        // 
        // labelExamples
        // 
        this.labelExamples.Location = new System.Drawing.Point(7, 100);
        this.labelExamples.Name = "labelExamples";
        this.labelExamples.Size = new System.Drawing.Size(226, 20);
        this.labelExamples.Text = "Так звучат объявления:";
        // 
        // labelCallerType0
        // 
        this.labelCallerType0.Location = new System.Drawing.Point(7, 126);
        this.labelCallerType0.Name = "labelCallerType0";
        this.labelCallerType0.Size = new System.Drawing.Size(70, 20);
        this.labelCallerType0.Text = "Звонок:";
        // 
        // textBoxPhone
        // 
        this.textBoxPhone.ReadOnly = true;
        this.textBoxPhone.Location = new System.Drawing.Point(80, 123);
        this.textBoxPhone.Name = "textBoxPhone";
        this.textBoxPhone.Size = new System.Drawing.Size(153, 21);
        this.textBoxPhone.Text = "Звонит <номер>";
        // 
        // labelCallerType1
        // 
        this.labelCallerType1.Location = new System.Drawing.Point(7, 153);
        this.labelCallerType1.Name = "labelCallerType1";
        this.labelCallerType1.Size = new System.Drawing.Size(70, 20);
        this.labelCallerType1.Text = "SMS:";
        // 
        // textBoxMessage
        // 
        this.textBoxMessage.ReadOnly = true;
        this.textBoxMessage.Location = new System.Drawing.Point(80, 150);
        this.textBoxMessage.Name = "textBoxMessage";
        this.textBoxMessage.Size = new System.Drawing.Size(153, 21);
        this.textBoxMessage.Text = "SMS от <отправитель>. <текст>";
        // 
        // labelEngine
        // 
        this.labelEngine.Location = new System.Drawing.Point(7, 183);
        this.labelEngine.Name = "labelEngine";
        this.labelEngine.Size = new System.Drawing.Size(90, 20);
        this.labelEngine.Text = "Синтез речи:";
        // 
        // linkLabelText
        // 
        this.linkLabelText.Location = new System.Drawing.Point(100, 183);
        this.linkLabelText.Name = "linkLabelText";
        this.linkLabelText.Size = new System.Drawing.Size(133, 20);
        this.linkLabelText.Text = "TTS_Rus";
        // 
        // AboutForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = AutoScaleMode.Dpi;
        this.ClientSize = new System.Drawing.Size(240, 268);
        this.ControlBox = false;
        this.Controls.Add(this.labelName1);
        this.Controls.Add(this.labelName2);
        this.Controls.Add(this.labelName3);
        this.Controls.Add(this.labelName4);
        this.Controls.Add(this.labelExamples);
        this.Controls.Add(this.labelCallerType0);
        this.Controls.Add(this.textBoxPhone);
        this.Controls.Add(this.labelCallerType1);
        this.Controls.Add(this.textBoxMessage);
        this.Controls.Add(this.labelEngine);
        this.Controls.Add(this.linkLabelText);
        this.Menu = this.mainMenu1;
        this.Name = "AboutForm";
        this.Text = "О программе";
        this.ResumeLayout(false);

    }

    #endregion

    private void menuItemOK_Click(object sender, System.EventArgs e)
    {
        Close();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
}
