using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.UserInterface;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace OblaLio
{
    /// <summary>
    /// A property proxy for custom objects.
    /// </summary>
    /// <remarks>Defining an explicit properties proxy for a custom object will
    /// override the default implementation provided by OblaLio.
    /// Custom applications are not required to use properties proxies for custom objects.</remarks>
    public class CustomObjectPropertiesProxy : MultiObjectProxy<ICustomObject>
    {
        public CustomObjectPropertiesProxy(ICollection<ICustomObject> customs, bool modifiesDocument)
            : base(customs, modifiesDocument, true)
        {

        }

        /// <summary>
        /// Built only from targets that are still live, so deleted objects are never carried into
        /// the new proxy; returns null when none remain.
        /// </summary>
        public override IMultiPropertyProxy CreateRefreshedCopy()
        {
            var targets = GetLiveTargets();
            if (targets.Count == 0)
                return null;

            return new CustomObjectPropertiesProxy(targets, ModifiesDocument);
        }
    }
}
