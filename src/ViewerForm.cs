/*
 * Hosts the viewer control in a window, answers its content requests and reacts to its process
 * notifications. The designer part creates the control and wires its six events to the handlers
 * here, and the constructor then shows the run-option button. The content handlers fill their
 * out-parameters from text files on disk, picking the file by matching the request's parameter or
 * GUID, and return an empty string when nothing matches. On load the form sets run options, then
 * opens the file named by Program.OpenEppFile as an epp or a fos file, judged by its last four
 * characters.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.IO;
using System.Diagnostics;

using CLIP.eForm.Viewer;

namespace CLIP.eForm.ExcutableViewer
{
    public partial class ViewerForm : Form
    {
        public ViewerForm()
        {
            InitializeComponent();
            // The control exists only after InitializeComponent has run, so this call has to
            // follow it.
            axViewerCtrl.VisibleRunOptionButton();
        }

        /// <summary>
        /// Returns the same template file whatever paramInfo holds; a missing file makes
        /// ReadAllText throw inside the event.
        /// </summary>
        private void axViewerCtrl_OnSetPageTemplate(string paramInfo, out string pageTemplateContents)
        {
            pageTemplateContents = File.ReadAllText(@"C:\Users\user\Desktop\sample test\PageTemplate1.txt");
        }

        private void axViewerCtrl_OnSetPageTemplateList(string paramInfo, out string pageTemplateListContents)
        {
            pageTemplateListContents = string.Empty;
            pageTemplateListContents = File.ReadAllText(@"C:\Users\user\Desktop\sample test\PageTemplateList1.txt");
        }

        /// <summary>
        /// Starts empty, so a paramInfo matching neither marker yields an empty form.
        /// </summary>
        private void axViewerCtrl_OnSetEpp(string paramInfo, out string eppContents)
        {
            eppContents = string.Empty;
            
            // A substring test, not equality: any paramInfo containing the marker matches. Both
            // tests run, so a paramInfo containing both markers ends with the second file.
            if(paramInfo.Contains("TEST_GUID_1")) // 테스트 서식1
            {
                eppContents = File.ReadAllText(@"C:\Users\user\Desktop\sample test\test1.epp");
            }

            if (paramInfo.Contains("TEST_GUID_2")) // 테스트 서식2
            {
                eppContents = File.ReadAllText(@"C:\Users\user\Desktop\sample test\test2.epp");
            }
        }

        /// <summary>
        /// Only the GUID picks the file; version is not consulted.
        /// </summary>
        private void axViewerCtrl_OnSetExternalControls(string guid, int version, out string externalControlsContents)
        {
            externalControlsContents = string.Empty;

            // string.Equals is ordinal and case-sensitive, so the same GUID in upper case or with
            // braces matches neither branch and returns an empty string.
            if(guid.Equals("6a384534-e5d4-46e2-a05c-909e6ffee986"))
            {
                externalControlsContents = File.ReadAllText(@"C:\Users\user\Desktop\sample test\ExternalControl1.txt");
            }
            
            if(guid.Equals("5abe55ac-ff3d-469d-8b96-e08dc00eb79d"))
            {
                externalControlsContents = File.ReadAllText(@"C:\Users\user\Desktop\sample test\ExternalControl2.txt");
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // Run options are all set before the startup file is opened below.
            axViewerCtrl.SetRunOption("USER_SAVE_AS", "true");
            axViewerCtrl.SetRunOption("USER_TEMP_SAVE_AS", "true");
            // Windows Forms filter syntax alternates description and pattern separated by "|",
            // giving five selectable entries here.
            axViewerCtrl.SetRunOption("FILE_OPEN_FILTER", "서식(epp) 파일|*.epp|서식(eppz) 파일|*.eppz|임시저장(ept) 파일|*.ept|임시저장(eptz) 파일|*.eptz|fos 파일|*.fos");
            axViewerCtrl.SetRunOption("RUN_AS_DUALVIEWER", "CLIP.eForm.DualViewer.dll");

            // With no startup path, or a path that does not exist, nothing is opened and the
            // viewer starts empty.
            if (!string.IsNullOrEmpty(Program.OpenEppFile) && File.Exists(Program.OpenEppFile))
            {
                if (IsEppFile())
                {
                    // An epp file is handed over by path, while a fos file below is read into
                    // memory first.
                    axViewerCtrl.OpenEpp(Program.OpenEppFile, true, true, false);
                }
                else if (IsFosFile())
                {
                    // The whole fos file is read as text and passed to the control as a string.
                    var fosString = File.ReadAllText(Program.OpenEppFile);
                    axViewerCtrl.OpenFos(fosString);
                }
            }
        }

        private static bool IsEppFile()
        {
            // Compares the last four characters exactly: "form.epp" gives ".epp" and matches,
            // while "form.eppz" gives "eppz" and "FORM.EPP" gives ".EPP", so neither opens.
            return Program.OpenEppFile.Substring(Program.OpenEppFile.Length - 4, 4).Equals(".epp");
        }

        private static bool IsFosFile()
        {
            return Program.OpenEppFile.Substring(Program.OpenEppFile.Length - 4, 4).Equals(".fos");
        }

        /// <summary>
        /// Errors raised by the control are received here and not acted on.
        /// </summary>
        private void axViewerCtrl_OnError(string errorCode, string errorMessage)
        {
        }

        /// <summary>
        /// Each event code is tested by its own exact, case-sensitive comparison, so a code not
        /// listed below falls through every test and is ignored.
        /// </summary>
        private void axViewerCtrl_OnProcess(string eventCode, string value)
        {
            if (eventCode.Equals("CONTROL"))
            {
                if (value.Equals("LOADED"))
                {
                    // 서식 로딩 완료
                }
            }

            if (eventCode.Equals("FOCUS_TO_OTHER"))
            {
                System.Diagnostics.Trace.WriteLine("axViewerCtrl_OnProcess");
                // Write without a line break keeps the code and the following value on one trace
                // line.
                System.Diagnostics.Trace.Write("Event Code : " + eventCode);
                System.Diagnostics.Trace.WriteLine("  value : " + value);
            }

            if (eventCode.Equals("INITIALIZE_STATE"))
            {
                System.Diagnostics.Trace.WriteLine("axViewerCtrl_OnProcess");
                System.Diagnostics.Trace.Write("Event Code : " + eventCode);
                System.Diagnostics.Trace.WriteLine("  value : " + value);
            }

            if (eventCode.Equals("WRITTEN_IMAGE_FILE"))
            {
                System.Diagnostics.Trace.WriteLine("axViewerCtrl_OnProcess");
                System.Diagnostics.Trace.Write("Event Code : " + eventCode);
                System.Diagnostics.Trace.WriteLine("  value : " + value);

                // Answers the control's save notification with ConfirmSave(true, ""); the four
                // save-related codes below answer the same way.
                axViewerCtrl.ConfirmSave(true, "");
            }

            if (eventCode.Equals("BASE64_STRING_IMAGE"))
            {
                System.Diagnostics.Trace.WriteLine("axViewerCtrl_OnProcess");
                System.Diagnostics.Trace.Write("Event Code : " + eventCode);
                System.Diagnostics.Trace.WriteLine("  value : " + value);

                axViewerCtrl.ConfirmSave(true, "");
            }

            if(eventCode.Equals("DATA_XML_PATH"))
            {
                System.Diagnostics.Trace.WriteLine("axViewerCtrl_OnProcess");
                System.Diagnostics.Trace.Write("Event Code : " + eventCode);
                System.Diagnostics.Trace.WriteLine("  value : " + value);
                axViewerCtrl.ConfirmSave(true, "");
            }

            if(eventCode.Equals("DATA_XML"))
            {
                System.Diagnostics.Trace.WriteLine("axViewerCtrl_OnProcess");
                System.Diagnostics.Trace.Write("Event Code : " + eventCode);
                System.Diagnostics.Trace.WriteLine("  value : " + value);
                axViewerCtrl.ConfirmSave(true, "");
            }

            if(eventCode.Equals("TEMP_SAVE_PATH"))
            {
                System.Diagnostics.Trace.WriteLine("axViewerCtrl_OnProcess");
                System.Diagnostics.Trace.Write("Event Code : " + eventCode);
                System.Diagnostics.Trace.WriteLine("  value : " + value);
                axViewerCtrl.ConfirmSave(true, "");
            }

            if (eventCode.Equals("PAGING"))
            {
                System.Diagnostics.Trace.WriteLine("axViewerCtrl_OnProcess");
                System.Diagnostics.Trace.Write("Event Code : " + eventCode);

                // Under PAGING the value is traced only when it is one of the five values tested
                // below.
                if(value.Equals("ON_FIRST"))
                {
                    System.Diagnostics.Trace.WriteLine("  value : " + value);
                    // 서식 최초 페이지로 이동
                }

                if (value.Equals("ON_LAST"))
                {
                    System.Diagnostics.Trace.WriteLine("  value : " + value);
                    // 서식 마지막 페이지로 이동
                }
                
                if (value.Equals("ON_NEXT"))
                {
                    System.Diagnostics.Trace.WriteLine("  value : " + value);
                    // 서식 다음 페이지로 이동
                }

                if (value.Equals("FIRST"))
                {
                    System.Diagnostics.Trace.WriteLine("  value : " + value);
                    // 서식 최초 페이지로 이동, 서식이 마지막 페이지일 경우에 발생
                }

                if (value.Equals("LAST"))
                {
                    System.Diagnostics.Trace.WriteLine("  value : " + value);
                    // 서식 마지막 페이지로 이동, 서식이 최초 페이지일 경우에 발생
                }
            }

            if (eventCode.Equals("FOCUS_CONTROL"))
            {
                System.Diagnostics.Trace.WriteLine("axViewerCtrl_OnProcess");
                System.Diagnostics.Trace.Write("Event Code : " + eventCode);
                System.Diagnostics.Trace.WriteLine("  value : " + value);
            }

            if (eventCode.Equals("PRINT_COMPLETE"))
            {
                System.Diagnostics.Trace.WriteLine("axViewerCtrl_OnProcess");
                System.Diagnostics.Trace.Write("Event Code : " + eventCode);
                System.Diagnostics.Trace.WriteLine("  value : " + value);

                // viewer내부에서 인쇄 완료 후 event 발생
            }

            if (eventCode.Equals("PRINT_CANCEL"))
            {
                System.Diagnostics.Trace.WriteLine("axViewerCtrl_OnProcess");
                System.Diagnostics.Trace.Write("Event Code : " + eventCode);
                System.Diagnostics.Trace.WriteLine("  value : " + value);

                // viewer내부에서 인쇄 예약 후 취소 할 경우 event 발생
            }

            if (eventCode.Equals("REQUIRED_INPUT_VIOLATION"))
            {
                System.Diagnostics.Trace.WriteLine("axViewerCtrl_OnProcess");
                System.Diagnostics.Trace.Write("Event Code : " + eventCode);
                System.Diagnostics.Trace.WriteLine("  value : " + value);

                // The dialog shows the event code and the value together, built into one
                // multi-line message.
                var msg = new StringBuilder();
                msg.AppendLine("axViewerCtrl_OnProcess");
                msg.AppendLine("Event Code : " + eventCode);
                msg.AppendLine("  value : " + value);

                MessageBox.Show(msg.ToString(), "필수 입력 오류", MessageBoxButtons.OK, MessageBoxIcon.None);
            }

            if (eventCode.Equals("VALIDATION_CHECK_VIOLATION"))
            {
                System.Diagnostics.Trace.WriteLine("axViewerCtrl_OnProcess");
                System.Diagnostics.Trace.Write("Event Code : " + eventCode);
                System.Diagnostics.Trace.WriteLine("  value : " + value);

                var msg = new StringBuilder();
                msg.AppendLine("axViewerCtrl_OnProcess");
                msg.AppendLine("Event Code : " + eventCode);
                msg.AppendLine("  value : " + value);

                // Unlike the required-input case, the dialog shows only the value text.
                MessageBox.Show(value, "유효성 검사 오류", MessageBoxButtons.OK, MessageBoxIcon.None);
            }

            // Only traced; the form stays open when this event arrives.
            if (eventCode.Equals("EXIT_VIEWER"))
            {
                System.Diagnostics.Trace.WriteLine("axViewerCtrl_OnProcess");
                System.Diagnostics.Trace.Write("Event Code : " + eventCode);
                System.Diagnostics.Trace.WriteLine("  value : " + value);

                // viewer 내부에서 종료 버튼을 눌렀을 때 event 발생
            }

            if (eventCode.Equals("SIGNATURE_POPUP_ON"))
            {
                System.Diagnostics.Trace.WriteLine("axViewerCtrl_OnProcess");
                System.Diagnostics.Trace.Write("Event Code : " + eventCode);
                System.Diagnostics.Trace.WriteLine("  value : " + value);

                // viewer 내부에서 서명창을 열때 event 발생
            }

            // Only traced; no reply is sent to the control.
            if (eventCode.Equals("DELETE_ATTACH_COMPLETE"))
            {
                System.Diagnostics.Trace.WriteLine("axViewerCtrl_OnProcess");
                System.Diagnostics.Trace.Write("Event Code : " + eventCode);
                System.Diagnostics.Trace.WriteLine("  value : " + value);
            }

            // The pen configuration result arrives in value and is only traced.
            if (eventCode.Equals("CONFIG_DRAWING_PEN_RESULT"))
            {
                System.Diagnostics.Trace.WriteLine("axViewerCtrl_OnProcess");
                System.Diagnostics.Trace.Write("Event Code : " + eventCode);
                System.Diagnostics.Trace.WriteLine("  value : " + value);

                // viewer 내부에서 펜 수정 결과 event 발생
            }
        }
    }
}
