/*
 * Applies one change to many evaluations as a single named session command. Execute builds a
 * worker that holds both data values and both callbacks. It hands the worker's Apply to
 * Session.Current.ExecuteCommand, copies data2 back to the caller, and refreshes the active
 * window's scenes when the command reports success. Apply runs the optional initializer once,
 * which may rewrite data2 through ref. It then calls setValue for each live evaluation.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Numeric;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    public delegate void Initialize<TData1, TData2>(IUnits units, TData1 data1, 
       ref TData2 data2);

    public delegate void SetValue<TEvaluation, TData1, TData2>(TEvaluation eval, 
       TData1 data1, TData2 data2)
       where TEvaluation : class, IEvaluation;

    public class ModifyMultiplePropertiesWorker<TEvaluation, TData1, TData2>
       where TEvaluation : class, OblaLio.IEvaluation
    {
        private Initialize<TData1, TData2> initialize;
        private SetValue<TEvaluation, TData1, TData2> setValue;

        private IList<TEvaluation> evals;
        private TData1 data1;
        private TData2 data2;
        private IUnits units;

        public static bool Execute(IUnits units, IEnumerable<TEvaluation> evals,
           TData1 data1, ref TData2 data2, Initialize<TData1, TData2> initialize,
           SetValue<TEvaluation, TData1, TData2> setValue, string name)
        {
            ModifyMultiplePropertiesWorker<TEvaluation, TData1, TData2> worker =
               new ModifyMultiplePropertiesWorker<TEvaluation, TData1, TData2>(units, evals,
                  data1, data2, initialize, setValue);
            // data2 is copied back after the command so that a change made by initialize inside
            // Apply reaches the caller's ref argument.
            bool ret = Session.Current.ExecuteCommand(name, worker.Apply);
            data2 = worker.data2;
            if (ret)
                InteractionWindow.ActiveWindow.UpdateScenes();
            return ret;
        }

        private ModifyMultiplePropertiesWorker(IUnits units, IEnumerable<TEvaluation> evals, 
           TData1 data1, TData2 data2, Initialize<TData1, TData2> initialize,
           SetValue<TEvaluation, TData1, TData2> setValue)
        {
            this.initialize = initialize;
            this.setValue = setValue;
            this.data1 = data1;
            this.data2 = data2;
            this.evals = ListHelper.Create(evals);
            this.units = units;
        }

        private void Apply()
        {
            // initialize is optional. When present it runs once before any evaluation, so every
            // setValue call receives the same data2.
            if (initialize != null)
                initialize(units, data1, ref data2);

            foreach (TEvaluation eval in evals)
            {
                // Null entries and evaluations already deleted are skipped, and no transaction is
                // opened for them.
                if (eval == null || eval.IsDeleted)
                    continue;

                // Each evaluation gets its own transaction. A CommandException from setValue skips
                // Commit for that evaluation only and reports any non-empty message as
                // information, and the loop goes on to the next evaluation.
                using (Transaction transaction = new Transaction())
                {
                    try
                    {
                        setValue(eval, data1, data2);
                        transaction.Commit();
                    }
                    catch (CommandException ex)
                    {
                        if (!string.IsNullOrEmpty(ex.Message))
                            Session.Current.StatusQueue.ReportStatus(ex.Message, StatusMessageType.Information);
                    }
                }
            }
        }
    }
}
