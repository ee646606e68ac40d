// Stand-in for the CAD host's session, windows and command machinery (OblaLio.UserInterface,
// OblaLio.Commands): commands run at once in memory, with no undo, and every command that ends
// raises the session's update.
using System;
using System.Collections.Generic;
using OblaLio.HideInUI;
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
    public delegate void Task();

    public interface ISession
    {
        bool ExecuteCommand(OblaLio.Commands.ICommand command);

        bool ExecuteCommand(string name, Task task);
    }

    /// <summary>An interactive tool of the host, such as a sketch or selection tool.</summary>
    public interface ITool
    {
    }

    public enum StatusMessageType
    {
        Information,
        Error,
        Warning
    }

    /// <summary>Keeps the status messages that commands report, newest last.</summary>
    public class StatusQueue
    {
        private readonly List<KeyValuePair<string, StatusMessageType>> messages = new List<KeyValuePair<string, StatusMessageType>>();

        public IList<KeyValuePair<string, StatusMessageType>> Messages
        {
            get { return messages; }
        }

        public void ReportStatus(string message, StatusMessageType type)
        {
            messages.Add(new KeyValuePair<string, StatusMessageType>(message, type));
        }

        public void ReportStatus(string message)
        {
            ReportStatus(message, StatusMessageType.Information);
        }

        /// <summary>Reports a failure about the given objects; the stand-in highlights none of them.</summary>
        public void ReportStatus(string message, ICollection<IEvaluation> objects)
        {
            ReportStatus(message, StatusMessageType.Error);
        }
    }

    public class ScriptingContext
    {
        public bool IsFeatureTrackingActive { get; set; }

        public ScriptRecordManager ScriptRecordManager { get; } = new ScriptRecordManager();
    }

    public class Session : ISession
    {
        private readonly List<KeyValuePair<object, EventHandler>> updateHandlers = new List<KeyValuePair<object, EventHandler>>();

        public Session()
        {
            StatusQueue = new StatusQueue();
            ScriptingContext = new ScriptingContext();
        }

        public static Session Current { get; set; }

        /// <summary>The graphics scene of the session's windows.</summary>
        public static GraphicsSceneContext GraphicsSceneContext { get; } = new GraphicsSceneContext();

        // Texts of the host's tessellation settings.
        public static string ImageQualityCustom { get; } = "Custom";

        public static string TessellationSurfaceTolerance { get; } = "Surface tolerance";

        public static string TessellationNoamrlTolerance { get; } = "Normal tolerance";

        public static string TessellationMaxEdgelength { get; } = "Max edge length";

        public static string TessellationEmptyError { get; } = "must have a value.";

        public static string TessellationZeroError { get; } = "The tolerances cannot all be zero.";

        public StatusQueue StatusQueue { get; private set; }

        public ScriptingContext ScriptingContext { get; private set; }

        /// <summary>The names of the commands that succeeded, oldest first, as an undo list would show them.</summary>
        public IList<string> History { get; } = new List<string>();

        /// <summary>Calls the handler after each update until its owner is disposed.</summary>
        public void HandleUpdated(object owner, EventHandler handler)
        {
            updateHandlers.Add(new KeyValuePair<object, EventHandler>(owner, handler));
        }

        /// <summary>Tells every live owner that the session changed.</summary>
        public void RaiseUpdated()
        {
            updateHandlers.RemoveAll(pair => pair.Key is INotifyDisposed && ((INotifyDisposed)pair.Key).IsDisposed);
            foreach (var pair in updateHandlers.ToArray())
                pair.Value(this, EventArgs.Empty);
        }

        /// <summary>
        /// Runs Prepare, Apply and Complete, then Finally with the outcome, then raises the update.
        /// A CommandException fails the command and is reported; other exceptions pass on.
        /// </summary>
        public bool ExecuteCommand(OblaLio.Commands.ICommand command)
        {
            bool succeeded = false;
            try
            {
                command.Prepare();
                if (!command.IsAborted)
                {
                    command.Apply();
                    command.Complete();
                    succeeded = !command.IsAborted;
                }
            }
            catch (OblaLio.CommandException ex)
            {
                if (!string.IsNullOrEmpty(ex.Message))
                    StatusQueue.ReportStatus(ex.Message, StatusMessageType.Error);
            }
            finally
            {
                command.Finally(succeeded);
            }
            if (succeeded)
                History.Add(command.Name);
            RaiseUpdated();
            return succeeded;
        }

        public bool ExecuteCommand(string name, Task task)
        {
            return ExecuteCommand(new TaskCommand(name, task));
        }

        private class TaskCommand : OblaLio.Commands.ICommand
        {
            private readonly Task task;

            public TaskCommand(string name, Task task)
            {
                Name = name;
                this.task = task;
            }

            public string Name { get; private set; }

            public bool IsAborted
            {
                get { return false; }
            }

            public void Prepare()
            {
            }

            public void Apply()
            {
                task();
            }

            public void Complete()
            {
            }

            public void Finally(bool succeeded)
            {
            }
        }
    }

    public interface IHostWindow
    {
        SectionMode SectionMode { get; }

        ITool ActiveTool { get; }

        void UpdateScenes();
    }

    /// <summary>A window on a document; the stand-in draws nothing.</summary>
    public partial class InteractionWindow : IHostWindow, IHasRootContext
    {
        public InteractionWindow(Document document)
        {
            Document = document;
            windows.Add(this);
        }

        public static InteractionWindow ActiveWindow { get; set; }

        public Document Document { get; private set; }

        public SectionMode SectionMode { get; set; }

        public InteractionView ActiveView { get; } = new InteractionView();

        /// <summary>Counts redraw requests; there is no scene to redraw.</summary>
        public int SceneUpdates { get; private set; }

        public void UpdateScenes()
        {
            SceneUpdates++;
        }
    }
}

namespace OblaLio.Commands
{
    using OblaLio.UserInterface;

    public interface ICommandBase
    {
        string Name { get; }
    }

    public interface ICommand : ICommandBase
    {
        void Prepare();

        void Apply();

        void Complete();

        void Finally(bool succeeded);

        bool IsAborted { get; }
    }

    public interface ICommandReplayable
    {
    }

    public interface IJournalCommand
    {
    }

    /// <summary>
    /// A unit of work. What stand-in objects record while it is open is undone, newest first, when
    /// it ends without Commit; on Commit the records pass to the enclosing transaction.
    /// </summary>
    public sealed class Transaction : IDisposable
    {
        [ThreadStatic]
        private static Transaction current;
        private readonly Transaction outer;
        private readonly List<Action> undo = new List<Action>();

        public Transaction()
        {
            outer = current;
            current = this;
        }

        public bool IsCommitted { get; private set; }

        internal static void Record(Action undoAction)
        {
            if (current != null)
                current.undo.Add(undoAction);
        }

        public void Commit()
        {
            IsCommitted = true;
        }

        public void Dispose()
        {
            if (current != this)
                return;
            current = outer;
            if (IsCommitted && outer != null)
                outer.undo.AddRange(undo);
            else if (!IsCommitted)
                for (int i = undo.Count - 1; i >= 0; i--)
                    undo[i]();
        }
    }

    public static class SetUnitsCommand
    {
        public static IUnits GetUnits(InteractionWindow window)
        {
            return window == null ? Units.Default : window.Document.Units;
        }

        public static IUnits GetUnitsSecondary(InteractionWindow window)
        {
            return window == null ? Units.Default : window.Document.UnitsSecondary;
        }
    }
}

namespace OblaLio
{
    /// <summary>The failure of a command: its message is reported, and the command does not count as done.</summary>
    public class CommandException : Exception
    {
        public CommandException(string message)
            : base(message)
        {
        }

        public static CommandException Create(string message)
        {
            return new CommandException(message);
        }
    }
}

namespace OblaLio.Commands
{
    /// <summary>A script that a command leaves in the history.</summary>
    public interface IScripter
    {
    }

    public interface IHasExecutableCommand
    {
    }
}

namespace OblaLio.Serialization
{
    /// <summary>A sketch command that is rebuilt when its document is read.</summary>
    public interface ISketchCommandInitializer
    {
    }
}

namespace OblaLio.HideInUI
{
    public enum SectionMode
    {
        None,
        SuperSketcher
    }
}

namespace OblaLio.Annotations
{
    public static class TextBoxHelper
    {
        [System.Flags]
        public enum Styles
        {
            None = 0,
            Bold = 1,
            Italic = 2,
            Underline = 4
        }
    }
}
