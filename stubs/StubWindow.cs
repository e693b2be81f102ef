// Part of the stand-ins for mstsc and PuTTY: prints what the stand-in got, then shows it in the
// window that stands for the remote session.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

static class StubWindow
{
    public static void Show(string program, string title, List<string> lines)
    {
        lines.ForEach(line => Console.WriteLine(program + ": " + line));
        string text = string.Join(Environment.NewLine, lines);
        Form form = new Form { Text = title, Width = 400, Height = 300 };
        form.Controls.Add(new Label { Text = text, Dock = DockStyle.Fill });
        Timer timer = new Timer { Interval = 6000, Enabled = true };
        timer.Tick += delegate { form.Close(); };
        Application.Run(form);
        Console.WriteLine("{0}: closed", title);
    }
}
