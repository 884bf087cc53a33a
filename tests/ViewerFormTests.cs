/*
 * Drives ViewerForm end to end by reading what the viewer control appends to its text box. Each
 * test runs in a fresh temp working directory, so relative names such as form.epp land there. It
 * writes a form file, sets Program.OpenEppFile, shows the window, and splits the text box into
 * lines. Open returns every line; OpenedForm keeps only the lines echoed from the form's text and
 * the answers written under them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CLIP.eForm.Viewer;
using Xunit;

namespace CLIP.eForm.ExcutableViewer.Tests
{
    // Each test runs in a working directory of its own, where the handlers' fixed sample paths are
    // plain file names under Mono on Linux.
    public class ViewerFormTests : IDisposable
    {
        /// <summary>
        /// The tests join this to each sample name by plain concatenation, so the trailing
        /// backslash is what separates folder from name.
        /// </summary>
        private const string SampleFolder = @"C:\Users\user\Desktop\sample test\";

        /// <summary>
        /// Field initializers run before the constructor body, so this holds the directory from
        /// before the switch, and Dispose can restore it.
        /// </summary>
        private readonly string startFolder = Environment.CurrentDirectory;

        /// <summary>
        /// A random name gives each test instance its own empty folder, so no test sees another's
        /// files.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public ViewerFormTests()
        {
            Directory.CreateDirectory(folder);
            Environment.CurrentDirectory = folder;
        }

        public void Dispose()
        {
            // The working directory is restored before deletion, so the deleted folder is no
            // longer current.
            Environment.CurrentDirectory = startFolder;
            Directory.Delete(folder, true);
        }

        // Opens the window as Program does for a file named on the command line, and returns the
        // lines that the viewer stand-in shows.
        private static string[] Open(string file)
        {
            // This is a shared static field, so every call overwrites it, null included.
            Program.OpenEppFile = file;
            using (var form = new ViewerForm())
            {
                // The lines are read right after Show returns, so these tests depend on the file
                // being opened by then.
                form.Show();
                // The control's only child is its text box.
                var page = form.Controls.OfType<AxViewerCtrl>().Single().Controls[0].Text;
                // Each written line ends in a newline, so the last element is always empty.
                return page.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            }
        }

        // Writes the form to the file, opens it, and returns the lines that the stand-in shows for
        // its text.
        private static IEnumerable<string> OpenedForm(string file, string form)
        {
            File.WriteAllText(file, form);
            var page = Open(file);
            // If no line starts with Open, FindIndex gives -1 and start is 0. With options at 0 to
            // 4 and OpenEpp at 5, start is 6, and Take drops the trailing empty element.
            var start = Array.FindIndex(page, line => line.StartsWith("Open")) + 1;
            return page.Skip(start).Take(page.Length - start - 1);
        }

        [Fact]
        public void WindowSetsItsRunOptionsBeforeTheFileOpens()
        {
            // An empty form still echoes one empty line after OpenEpp.
            File.WriteAllText("form.epp", "");

            var page = Open("form.epp");

            Assert.Equal(new[] { "VisibleRunOptionButton", "SetRunOption USER_SAVE_AS true", "SetRunOption USER_TEMP_SAVE_AS true" }, page.Take(3));
            Assert.Equal("SetRunOption FILE_OPEN_FILTER 서식(epp) 파일|*.epp|서식(eppz) 파일|*.eppz|임시저장(ept) 파일|*.ept|임시저장(eptz) 파일|*.eptz|fos 파일|*.fos", page[3]);
            Assert.Equal("SetRunOption RUN_AS_DUALVIEWER CLIP.eForm.DualViewer.dll", page[4]);
            // The flags print as True and False because bool.ToString capitalizes them.
            Assert.Equal("OpenEpp form.epp True True False", page[5]);
        }

        [Fact]
        public void OpensAnEppByItsPathAndAFosByItsText()
        {
            File.WriteAllText("form.epp", "epp text");
            File.WriteAllText("form.fos", "fos text");

            Assert.Equal(new[] { "OpenEpp form.epp True True False", "epp text" }, Open("form.epp").Skip(5).Take(2));
            // The control reads an .epp from its path itself, while a .fos reaches it as text.
            Assert.Equal(new[] { "OpenFos", "fos text" }, Open("form.fos").Skip(5).Take(2));

            // The .fos is released once read, so it can be changed and opened again.
            File.WriteAllText("form.fos", "changed fos text");
            Assert.Equal(new[] { "OpenFos", "changed fos text" }, Open("form.fos").Skip(5).Take(2));
        }

        [Theory]
        [InlineData(null)]
        [InlineData("missing.epp")]
        [InlineData("form.eppz")]
        public void OpensNothingWithoutAnExistingEppOrFos(string file)
        {
            // The .eppz exists, so its case shows that only .epp and .fos are opened.
            File.WriteAllText("form.eppz", "eppz text");

            Assert.DoesNotContain(Open(file), line => line.StartsWith("Open"));
        }

        [Fact]
        public void AnswersTheViewersRequestsForContents()
        {
            // TEST_GUID_3 has no sample file, and neither does the upper-case copy of the first
            // GUID. Both are expected to be answered with an empty line, so the GUID match is
            // case-sensitive.
            foreach (var sample in new[] { "test1.epp", "test2.epp", "ExternalControl1.txt", "ExternalControl2.txt", "PageTemplate1.txt", "PageTemplateList1.txt" })
            {
                File.WriteAllText(SampleFolder + sample, sample + " text");
            }

            var page = OpenedForm("form.epp", string.Join("\n",
                "OnSetEpp TEST_GUID_1",
                "OnSetEpp TEST_GUID_2",
                "OnSetEpp TEST_GUID_3",
                "OnSetExternalControls 6a384534-e5d4-46e2-a05c-909e6ffee986 1",
                "OnSetExternalControls 5abe55ac-ff3d-469d-8b96-e08dc00eb79d 2",
                "OnSetExternalControls 6A384534-E5D4-46E2-A05C-909E6FFEE986 1",
                "OnSetPageTemplate any",
                "OnSetPageTemplateList any"));

            Assert.Equal(new[]
            {
                "OnSetEpp TEST_GUID_1", "test1.epp text",
                "OnSetEpp TEST_GUID_2", "test2.epp text",
                "OnSetEpp TEST_GUID_3", "",
                "OnSetExternalControls 6a384534-e5d4-46e2-a05c-909e6ffee986 1", "ExternalControl1.txt text",
                "OnSetExternalControls 5abe55ac-ff3d-469d-8b96-e08dc00eb79d 2", "ExternalControl2.txt text",
                "OnSetExternalControls 6A384534-E5D4-46E2-A05C-909E6FFEE986 1", "",
                "OnSetPageTemplate any", "PageTemplate1.txt text",
                "OnSetPageTemplateList any", "PageTemplateList1.txt text",
            }, page);
        }

        [Fact]
        public void ConfirmsEverySaveAndNoOtherEvent()
        {
            var page = OpenedForm("form.fos", string.Join("\n",
                "OnProcess WRITTEN_IMAGE_FILE saved.png",
                "OnProcess BASE64_STRING_IMAGE iVBORw0KGgo=",
                "OnProcess DATA_XML_PATH saved.xml",
                "OnProcess DATA_XML <data a=\"1\"/>",
                "OnProcess TEMP_SAVE_PATH saved.ept",
                "OnProcess PAGING ON_NEXT",
                "OnError E01 an error"));

            // ConfirmSave is given an empty message, hence the trailing space. PAGING and OnError
            // get no confirmation.
            Assert.Equal(new[]
            {
                "OnProcess WRITTEN_IMAGE_FILE saved.png", "ConfirmSave True ",
                "OnProcess BASE64_STRING_IMAGE iVBORw0KGgo=", "ConfirmSave True ",
                "OnProcess DATA_XML_PATH saved.xml", "ConfirmSave True ",
                "OnProcess DATA_XML <data a=\"1\"/>", "ConfirmSave True ",
                "OnProcess TEMP_SAVE_PATH saved.ept", "ConfirmSave True ",
                "OnProcess PAGING ON_NEXT",
                "OnError E01 an error",
            }, page);
        }

        [Fact]
        public void ShowsTheInputViolationsInDialogs()
        {
            var dialogs = new List<string>();
            // The timer ticks on the UI thread while the modal message box pumps messages, so each
            // dialog is recorded and closed and Open can return.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                foreach (var dialog in Application.OpenForms.Cast<Form>().Where(form => form.GetType().Name == "MessageBoxForm").ToList())
                {
                    // The form's Text holds only the caption, so the body is read by reflection
                    // from the message box's private field.
                    var text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                    dialogs.Add(dialog.Text + ": " + text);
                    dialog.Close();
                }
            };
            timer.Start();

            OpenedForm("form.fos", "OnProcess REQUIRED_INPUT_VIOLATION name field\nOnProcess VALIDATION_CHECK_VIOLATION date field");
            // The timer is disposed only after Open returns, so it keeps polling through both
            // dialogs.
            timer.Dispose();

            var newLine = Environment.NewLine;
            // The required-input dialog shows the handler name, event code and value. The
            // validation dialog shows only the value.
            Assert.Equal(new[]
            {
                "필수 입력 오류: axViewerCtrl_OnProcess" + newLine + "Event Code : REQUIRED_INPUT_VIOLATION" + newLine + "  value : name field" + newLine,
                "유효성 검사 오류: date field",
            }, dialogs);
        }
    }
}
