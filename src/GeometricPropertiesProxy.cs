/*
 * Wraps a set of geometric objects as a common-properties proxy without adding any property
 * entries of its own. The session and design context are stored only so that CreateRefreshedCopy
 * can rebuild the proxy over the targets that are still live.
 */
using System.Collections.Generic;

using OblaLio;
using OblaLio.UserInterface;
using OblaLio.Geometry;
using OblaLio.Commands.Geometry.SetRadius;
using OblaLio.Commands.PipingModification;
using OblaLio.Commands.Geometry.RenameGeometry;
using OblaLio.Commands.PipingModification.Piping;
using OblaLio.Numeric;
using System.Windows;
using OblaLio.Model;
using OblaLio.Collections;
using OblaLio.AmiNominal;

namespace OblaLio
{
    public class GeometricPropertiesProxy : CommonPropertiesProxy<IGeometric>
    {
        private readonly Session session;
        private readonly IDesignContext context;

        private IDesignContext DesignContext
        {
            get 
            {
                return context; 
            }
        }

        public GeometricPropertiesProxy(
            Session session, 
            IDesignContext context, 
            ICollection<IGeometric> geometrics, 
            bool modifiesDocument)
            : base(geometrics, modifiesDocument)
        {
            this.session = session;
            this.context = context;
        }

        /// <summary>
        /// Returns null when no target is still live, so callers must expect no copy at all.
        /// </summary>
        public override IMultiPropertyProxy CreateRefreshedCopy()
        {
            var liveTargets = GetLiveTargets();
            if( liveTargets.Count == 0 )
                return null;
            else
                return new GeometricPropertiesProxy( session, DesignContext, liveTargets, ModifiesDocument );
        }

        /// <summary>
        /// Because this is false, ApplyToProxy skips the membership check and merges whenever each
        /// receiving target shares a master with one of these targets.
        /// </summary>
        public override bool RequireSameOccurrence
        {
            get
            {
                return false;
            }
        }

        protected override void AddDebugProperties()
        {
        }
    }
}
