using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

public sealed partial class AboutForm : Form
{
    private System.ComponentModel.IContainer components;
    private MainMenu mainMenu1;

    private Label labelz3;
    private Label labelz6;
    private MenuItem menuItemSave;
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

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
}
