using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Belnelia.Enterprise.BPC_BulkLoader.Tests
{
    /// <summary>Runs form code on an STA thread and answers the dialogs it opens.</summary>
    public static class Gui
    {
        /// <summary>Exceptions thrown while answering a dialog; the dialog is closed instead.</summary>
        private static readonly List<Exception> answerFailures = new List<Exception>();

        public static void Run(Action body)
        {
            answerFailures.Clear();
            Exception failure = null;
            Thread thread = new Thread(() =>
            {
                try
                {
                    body();
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                finally
                {
                    foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                    {
                        open.Dispose();
                    }
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromMinutes(3)), "The form code did not finish.");
            failure = failure ?? answerFailures.FirstOrDefault();
            if (failure != null)
            {
                throw new Exception("Failure on the form thread: " + failure.Message, failure);
            }
        }

        /// <summary>
        /// Each time a window whose title starts with the text opens, runs the answer on it. The
        /// returned list holds the titles answered. A dialog that an answer opens needs an answer
        /// of its own: Mono does not fire a timer again while its handler runs.
        /// </summary>
        public static List<string> Answer(string titleStart, Action<Form> answer)
        {
            return Answer(form => form.Text.StartsWith(titleStart), answer);
        }

        public static List<string> Answer(Func<Form, bool> match, Action<Form> answer)
        {
            List<string> answered = new List<string>();
            HashSet<Form> seen = new HashSet<Form>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form.Visible && match(form) && seen.Add(form))
                    {
                        answered.Add(form.Text);
                        try
                        {
                            answer(form);
                        }
                        catch (Exception ex)
                        {
                            answerFailures.Add(ex);
                            form.Close();
                        }
                    }
                }
            };
            timer.Start();
            return answered;
        }

        /// <summary>Answers message boxes with the caption, keeping their texts.</summary>
        public static List<string> AnswerMessages(string caption, string button, List<string> texts = null)
        {
            return Answer(form => form.GetType().Name == "MessageBoxForm" && form.Text == caption, form =>
            {
                if (texts != null)
                {
                    // Mono's message box paints its text, which it keeps in a private field.
                    texts.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form));
                }
                Press(form, button);
            });
        }

        /// <summary>Answers Mono's file dialog with the title: types the file name and presses the button.</summary>
        public static List<string> AnswerFileDialog(string title, string path, string button)
        {
            return Answer(title, dialog =>
            {
                All<ComboBox>(dialog).First(combo => combo.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                Press(dialog, button);
            });
        }

        /// <summary>Runs the action and returns what it wrote to the console.</summary>
        public static string Console(Action action)
        {
            System.IO.StringWriter output = new System.IO.StringWriter();
            System.IO.TextWriter standard = System.Console.Out;
            System.Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                System.Console.SetOut(standard);
            }
            return output.ToString();
        }

        /// <summary>Types the name into the wizard's file name box and leaves it; true when the wizard refuses it.</summary>
        public static bool RefusesName(Form wizard, string box, string name)
        {
            TextBox text = Get<TextBox>(wizard, box);
            text.Text = name;
            System.ComponentModel.CancelEventArgs leaving = new System.ComponentModel.CancelEventArgs();
            Call(wizard, "textBoxFilename_Validating", text, leaving);
            return leaving.Cancel;
        }

        public static void Press(Control owner, string text)
        {
            Button button = All<Button>(owner).First(b => b.Visible && b.Enabled && b.Text.Replace("&", "") == text);
            button.PerformClick();
        }

        public static IEnumerable<T> All<T>(Control owner) where T : Control
        {
            foreach (Control control in owner.Controls)
            {
                if (control is T)
                {
                    yield return (T)control;
                }
                foreach (T inner in All<T>(control))
                {
                    yield return inner;
                }
            }
        }

        /// <summary>Lets queued messages run until the condition holds.</summary>
        public static void Until(Func<bool> condition, int seconds = 60)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "Timed out waiting on the form.");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public static T Get<T>(object target, string name)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
            FieldInfo field = target.GetType().GetField(name, flags);
            return (T)(field != null ? field.GetValue(target) : target.GetType().GetProperty(name, flags).GetValue(target));
        }

        public static void Set(object target, string name, object value)
        {
            FieldInfo field = target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            if (field != null)
            {
                field.SetValue(target, value);
            }
            else
            {
                target.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
            }
        }

        public static object Call(object target, string name, params object[] args)
        {
            MethodInfo method = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(m => m.Name == name && m.GetParameters().Length == args.Length);
            return method.Invoke(target, args);
        }
    }

    /// <summary>Folders for one test: the workspace configuration and its workspaces.</summary>
    public sealed class TestFolder : IDisposable
    {
        public TestFolder()
        {
            Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "bulkload-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path);
            Environment.SetEnvironmentVariable("BULKLOAD_WORKSPACES", Path);
            // Each test starts from the program's default user options.
            new PerUserOptions().Flush();
        }

        public string Path { get; private set; }

        public string File(string name)
        {
            return System.IO.Path.Combine(Path, name);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("BULKLOAD_WORKSPACES", null);
            try
            {
                Directory.Delete(Path, true);
            }
            catch (IOException)
            {
            }
        }
    }

    public static class Options
    {
        /// <summary>Stores one user option of the program, as the Options dialog would.</summary>
        public static void Store(string key, string value)
        {
            PerUserOptions options = new PerUserOptions();
            options.LoadConfigurationData();
            options.Values.Remove(key);
            if (value != null)
            {
                options.Values.Add(key, value);
            }
            options.Flush();
        }
    }
}
