/*
 * Wraps sheet-metal markers as a multi-object proxy that adds no properties of its own. The
 * session is kept only so that CreateRefreshedCopy can rebuild the proxy over the markers still
 * live.
 */
using System.Collections.Generic;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio
{
    public sealed class SheetMetalMarkerPropertiesProxy : MultiObjectProxy<ISheetMetalMarker>
    {
        private readonly ISession session;

        public SheetMetalMarkerPropertiesProxy(ISession session, ICollection<ISheetMetalMarker> notches, bool modifiesDocument)
            // ReSharper disable once SuspiciousTypeConversion.Global
            : base(notches, modifiesDocument)
        {
            this.session = session;
        }

        /// <summary>
        /// Returns null when no marker is still live.
        /// </summary>
        public override IMultiPropertyProxy CreateRefreshedCopy()
        {
            var liveTargets = GetLiveTargets();
            if (liveTargets.Count == 0)
                return null;
            return new SheetMetalMarkerPropertiesProxy(session, liveTargets, ModifiesDocument);
        }
    }
}
