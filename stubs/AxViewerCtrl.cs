// A stand-in for the outside form viewer control, a renderer that can't be had here. It renders no
// form: a read-only text box lists each call that its host makes, with its arguments, and the text of
// the form that it opens. A line of that text that begins with one of the events' names raises that
// event with the rest of the line as its arguments, split on spaces (the last one takes the rest),
// and what the host's handler hands back is written below the line.
using System;
using System.IO;
using System.Windows.Forms;

namespace CLIP.eForm.Viewer
{
    public delegate void ErrorEventHandler(string errorCode, string errorMessage);

    public delegate void ProcessEventHandler(string eventCode, string value);

    public delegate void SetPageTemplateEventHandler(string paramInfo, out string pageTemplateContents);

    public delegate void SetPageTemplateListEventHandler(string paramInfo, out string pageTemplateListContents);

    public delegate void SetEppEventHandler(string paramInfo, out string eppContents);

    public delegate void SetExternalControlsEventHandler(string guid, int version, out string externalControlsContents);

    public class AxViewerCtrl : UserControl
    {
        private readonly TextBox page = new TextBox { Multiline = true, ReadOnly = true, WordWrap = false, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill };

        public AxViewerCtrl()
        {
            Controls.Add(page);
        }

        public bool RestorePenDrawing { get; set; }

        public bool RunAsConsole { get; set; }

        public event ErrorEventHandler OnError;

        public event ProcessEventHandler OnProcess;

        public event SetPageTemplateEventHandler OnSetPageTemplate;

        public event SetPageTemplateListEventHandler OnSetPageTemplateList;

        public event SetEppEventHandler OnSetEpp;

        public event SetExternalControlsEventHandler OnSetExternalControls;

        public void VisibleRunOptionButton()
        {
            Write("VisibleRunOptionButton");
        }

        public void SetRunOption(string name, string value)
        {
            Write("SetRunOption " + name + " " + value);
        }

        public void OpenEpp(string path, bool flag1, bool flag2, bool flag3)
        {
            Write("OpenEpp " + path + " " + flag1 + " " + flag2 + " " + flag3);
            Open(File.ReadAllText(path));
        }

        public void OpenFos(string fos)
        {
            Write("OpenFos");
            Open(fos);
        }

        public void ConfirmSave(bool confirm, string message)
        {
            Write("ConfirmSave " + confirm + " " + message);
        }

        private void Open(string form)
        {
            foreach (var line in form.Replace("\r\n", "\n").Split('\n'))
            {
                Write(line);
                string answer = null;
                switch (line.Split(' ')[0])
                {
                    case "OnProcess":
                        var process = Arguments(line, 2);
                        OnProcess?.Invoke(process[0], process[1]);
                        break;
                    case "OnError":
                        var error = Arguments(line, 2);
                        OnError?.Invoke(error[0], error[1]);
                        break;
                    case "OnSetEpp":
                        OnSetEpp?.Invoke(Arguments(line, 1)[0], out answer);
                        break;
                    case "OnSetPageTemplate":
                        OnSetPageTemplate?.Invoke(Arguments(line, 1)[0], out answer);
                        break;
                    case "OnSetPageTemplateList":
                        OnSetPageTemplateList?.Invoke(Arguments(line, 1)[0], out answer);
                        break;
                    case "OnSetExternalControls":
                        var controls = Arguments(line, 2);
                        OnSetExternalControls?.Invoke(controls[0], int.Parse(controls[1]), out answer);
                        break;
                }

                if (answer != null)
                {
                    Write(answer);
                }
            }
        }

        // The count arguments after the event's name; the last takes the rest of the line, and a
        // missing one is empty.
        private static string[] Arguments(string line, int count)
        {
            var parts = line.Split(new[] { ' ' }, count + 1);
            var arguments = new string[count];
            for (var i = 0; i < count; i++)
            {
                arguments[i] = i + 1 < parts.Length ? parts[i + 1] : string.Empty;
            }

            return arguments;
        }

        private void Write(string text)
        {
            page.AppendText(text + Environment.NewLine);
        }
    }
}
