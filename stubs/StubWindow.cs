// Part of the stand-ins for mstsc and PuTTY: the window that stands for the remote session.
using System.Windows.Forms;

static class StubWindow
{
    public static void Show(string title, string text)
    {
        Form form = new Form { Text = title, Width = 400, Height = 300 };
        form.Controls.Add(new Label { Text = text, Dock = DockStyle.Fill });
        Timer timer = new Timer { Interval = 6000, Enabled = true };
        timer.Tick += delegate { form.Close(); };
        Application.Run(form);
        System.Console.WriteLine("{0}: closed", title);
    }
}
