/*
 * Drives the per-step status indicators of the deployment wizard. Each step has a progress bar
 * shown while it runs and a check-mark control shown when it finishes. start and completed turn a
 * step value into changes on those controls, and offallwizardprogressbar hides all sixteen bars at
 * once. Every change goes through SetControlPropertyThreadSafe, which marshals to the UI thread,
 * so these methods can be called from background work. SetText does the same for the warning
 * label. Failures inside start and completed are not thrown but stored in _error.
 */
using System;
using System.Windows.Forms;

namespace CamAzureDeployer
{
    public partial class Wizard : Form
    {
        /// <summary>
        /// The switches below match on member names, so reordering or renumbering the members
        /// changes no mapping. A new member needs a case in both start and completed, or it
        /// silently does nothing.
        /// </summary>
        private enum step
        {
            Check0Download,
            Check1CreateApp,
            Check2CreateSecret,
            Check3ResGroup,
            Check4AssisnPer,
            check5CreateAzureProject,
            check6devopsendpoint,
            check7armpushed,
            check8pipecreated,
            check9CreateSecret,
            check10ArmDeploymentCreated,
            check11pushcodefunc,
            check12funcpipe,
            check13deployfunc,
            Check14subscribe
        }

        /// <summary>
        /// Shows the running bar for one step. A value with no case falls through the switch and
        /// nothing changes.
        /// </summary>
        private void start(step step)
        {
            try
            {
                switch (step)
                {
                    case step.Check0Download:
                        SetControlPropertyThreadSafe(this.progressBar0, "Visible", true);
                        break;
                    // From here the bar number runs one ahead of the step number: Check1CreateApp
                    // uses progressBar2 and Check14subscribe uses progressBar15. progressBar1
                    // belongs to no step and is touched only by offallwizardprogressbar.
                    case step.Check1CreateApp:
                        SetControlPropertyThreadSafe(this.progressBar2, "Visible", true);
                        break;
                    case step.Check2CreateSecret:
                        SetControlPropertyThreadSafe(this.progressBar3, "Visible", true);
                        break;
                    case step.Check3ResGroup:
                        SetControlPropertyThreadSafe(this.progressBar4, "Visible", true);
                        break;
                    case step.Check4AssisnPer:
                        SetControlPropertyThreadSafe(this.progressBar5, "Visible", true);
                        break;

                    case step.check5CreateAzureProject:
                        SetControlPropertyThreadSafe(this.progressBar6, "Visible", true);
                        break;
                    case step.check6devopsendpoint:
                        SetControlPropertyThreadSafe(this.progressBar7, "Visible", true);
                        break;
                    case step.check7armpushed:
                        SetControlPropertyThreadSafe(this.progressBar8, "Visible", true);
                        break;
                    case step.check8pipecreated:
                        SetControlPropertyThreadSafe(this.progressBar9, "Visible", true);
                        break;

                    case step.check9CreateSecret:
                        SetControlPropertyThreadSafe(this.progressBar10, "Visible", true);
                        break;

                    case step.check10ArmDeploymentCreated:
                        SetControlPropertyThreadSafe(this.progressBar11, "Visible", true);
                        break;

                    case step.check11pushcodefunc:
                        SetControlPropertyThreadSafe(this.progressBar12, "Visible", true);
                        break;

                    case step.check12funcpipe:
                        SetControlPropertyThreadSafe(this.progressBar13, "Visible", true);
                        break;

                    case step.check13deployfunc:
                        SetControlPropertyThreadSafe(this.progressBar14, "Visible", true);
                        break;

                    case step.Check14subscribe:
                        SetControlPropertyThreadSafe(this.progressBar15, "Visible", true);
                        break;
                }
            }
            catch (Exception ex)
            {
                // The exception is recorded instead of rethrown, so the caller continues normally.
                // Each failure overwrites the previous message in _error.
                _error = $"Unexpected error {ex.Message}";
            }
        }
        /// <summary>
        /// Replaces a step's bar with its check mark. The bar is hidden first, so the two are never
        /// visible together for that step. If hiding the bar throws, the check mark is not shown
        /// and the message goes to _error.
        /// </summary>
        private void completed(step step)
        {
            try
            {
                switch (step)
                {
                    case step.Check0Download:
                        SetControlPropertyThreadSafe(this.progressBar0, "Visible", false);
                        SetControlPropertyThreadSafe(this.Check0Download, "Visible", true);
                        break;

                    case step.Check1CreateApp:
                        SetControlPropertyThreadSafe(this.progressBar2, "Visible", false);
                        SetControlPropertyThreadSafe(this.Check1CreateApp, "Visible", true);
                        break;
                    case step.Check2CreateSecret:
                        SetControlPropertyThreadSafe(this.progressBar3, "Visible", false);
                        SetControlPropertyThreadSafe(this.Check2CreateSecret, "Visible", true);
                        break;
                    case step.Check3ResGroup:
                        SetControlPropertyThreadSafe(this.progressBar4, "Visible", false);
                        SetControlPropertyThreadSafe(this.Check3ResGroup, "Visible", true);
                        break;
                    case step.Check4AssisnPer:
                        SetControlPropertyThreadSafe(this.progressBar5, "Visible", false);
                        SetControlPropertyThreadSafe(this.Check4AssisnPer, "Visible", true);
                        break;

                    case step.check5CreateAzureProject:
                        SetControlPropertyThreadSafe(this.progressBar6, "Visible", false);
                        SetControlPropertyThreadSafe(this.check5CreateAzureProject, "Visible", true);
                        break;

                    case step.check6devopsendpoint:
                        SetControlPropertyThreadSafe(this.progressBar7, "Visible", false);
                        SetControlPropertyThreadSafe(this.check6devopsendpoint, "Visible", true);
                        break;

                    case step.check7armpushed:
                        SetControlPropertyThreadSafe(this.progressBar8, "Visible", false);
                        SetControlPropertyThreadSafe(this.check7armpushed, "Visible", true);
                        break;

                    case step.check8pipecreated:
                        SetControlPropertyThreadSafe(this.progressBar9, "Visible", false);
                        SetControlPropertyThreadSafe(this.check8pipecreated, "Visible", true);
                        break;

                    case step.check9CreateSecret:
                        SetControlPropertyThreadSafe(this.progressBar10, "Visible", false);
                        // From this case on, the check-mark control's number does not follow the
                        // step's. check9CreateSecret shows check82CreateSecret,
                        // check10ArmDeploymentCreated shows check9ArmDeploymentCreated, and so on
                        // down to Check14subscribe, which shows Check9subscribe.
                        SetControlPropertyThreadSafe(this.check82CreateSecret, "Visible", true);
                        break;

                    case step.check10ArmDeploymentCreated:
                        SetControlPropertyThreadSafe(this.progressBar11, "Visible", false);
                        SetControlPropertyThreadSafe(this.check9ArmDeploymentCreated, "Visible", true);
                        break;

                    case step.check11pushcodefunc:
                        SetControlPropertyThreadSafe(this.progressBar12, "Visible", false);
                        SetControlPropertyThreadSafe(this.check10pushcodefunc, "Visible", true);
                        break;

                    case step.check12funcpipe:
                        SetControlPropertyThreadSafe(this.progressBar13, "Visible", false);
                        SetControlPropertyThreadSafe(this.check11funcpipe, "Visible", true);
                        break;

                    case step.check13deployfunc:
                        SetControlPropertyThreadSafe(this.progressBar14, "Visible", false);
                        SetControlPropertyThreadSafe(this.check12deployfunc, "Visible", true);
                        break;


                    case step.Check14subscribe:
                        SetControlPropertyThreadSafe(this.progressBar15, "Visible", false);
                        SetControlPropertyThreadSafe(this.Check9subscribe, "Visible", true);
                        break;
                }
            }
            catch (Exception ex)
            {
                _error = $"Unexpected error {ex.Message}";
            }
        }

        /// <summary>
        /// Hides all sixteen bars, progressBar0 through progressBar15, including progressBar1,
        /// which no step uses. Check marks are left as they are. There is no catch here, unlike in
        /// start and completed, so a failure reaches the caller.
        /// </summary>
        private void offallwizardprogressbar()
        {
            SetControlPropertyThreadSafe(this.progressBar0, "Visible", false);
            SetControlPropertyThreadSafe(this.progressBar1, "Visible", false);
            SetControlPropertyThreadSafe(this.progressBar2, "Visible", false);
            SetControlPropertyThreadSafe(this.progressBar3, "Visible", false);
            SetControlPropertyThreadSafe(this.progressBar4, "Visible", false);
            SetControlPropertyThreadSafe(this.progressBar5, "Visible", false);
            SetControlPropertyThreadSafe(this.progressBar6, "Visible", false);
            SetControlPropertyThreadSafe(this.progressBar7, "Visible", false);
            SetControlPropertyThreadSafe(this.progressBar8, "Visible", false);
            SetControlPropertyThreadSafe(this.progressBar9, "Visible", false);
            SetControlPropertyThreadSafe(this.progressBar10, "Visible", false);
            SetControlPropertyThreadSafe(this.progressBar11, "Visible", false);
            SetControlPropertyThreadSafe(this.progressBar12, "Visible", false);
            SetControlPropertyThreadSafe(this.progressBar13, "Visible", false);
            SetControlPropertyThreadSafe(this.progressBar14, "Visible", false);
            SetControlPropertyThreadSafe(this.progressBar15, "Visible", false);
        }

        /// <summary>
        /// Provides thread-safe mechanism for updating control from a thread that is not the UI thread
        /// </summary>
        delegate void SetTextCallback(string text);

        /// <summary>
        /// Provides thread-safe mechanism for updating control from a thread that is not the UI thread
        /// </summary>
        /// <param name="control">Form or WinForms control</param>
        /// <param name="propertyName">property name we are setting</param>
        /// <param name="propertyValue">Value we are setting the property to</param>
        delegate void SetControlPropertyThreadSafeDelegate(Control control, string propertyName, object propertyValue);

        /// <summary>
        /// Sets any public property by name on a control from any thread. When called off the UI
        /// thread it calls itself again through Invoke, and the nested call, now on the UI thread,
        /// takes the else branch.
        /// </summary>
        private void SetControlPropertyThreadSafe(Control control, string propertyName, object propertyValue)
        {
            // The form, not the control, decides: a control not shown yet has no handle of its own.
            if (InvokeRequired)
            {
                // Invoke waits until the UI thread has applied the value. Consecutive calls from
                // one worker therefore take effect in call order, for example completed hiding the
                // bar before it shows the check.
                Invoke(new SetControlPropertyThreadSafeDelegate(SetControlPropertyThreadSafe), new object[] { control, propertyName, propertyValue });
            }
            else
            {
                // The property is found by reflection at run time, so a misspelt name or a value
                // the property cannot take throws here instead of failing to compile.
                control.GetType().InvokeMember(propertyName, System.Reflection.BindingFlags.SetProperty, null, control, new object[] { propertyValue });
            }
        }

        /// <summary>
        /// Writes the Start tab's status label from any thread.
        /// </summary>
        private void SetText(string text)
        {
            // Uses the same marshalling pattern as SetControlPropertyThreadSafe, but is bound to
            // lbwarning and typed, so no reflection is involved.
            if (InvokeRequired)
            {
                Invoke(new SetTextCallback(SetText), new object[] { text });
            }
            else
            {
                lbwarning.Text = text;
            }
        }
    }
}
