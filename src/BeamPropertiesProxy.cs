/*
 * Presents a set of beams as one editable property target and hands all material queries, plus the
 * list of valid beam profile strings, to a BeamSubProxy built over the same beams with the same
 * document-modifying flag. The static Translated_ properties only pass resource strings through
 * for display text. The sub proxy field is assigned before Sort is called, so it is already set
 * for any member reached during sorting. CreateRefreshedCopy rebuilds the whole pair from the
 * targets that are still live.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using OblaLio.Custom.Annotation;
using OblaLio.DevelopmentApi.Custom.Material;
using OblaLio.Distribution;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Model.Custom;
using OblaLio.Nominal.Custom;
using OblaLio.Nominal.GraphicsCommands;
using OblaLio.Numeric;
using OblaLio.Scene;

namespace OblaLio
{
    public class BeamPropertiesProxy : MultiObjectProxy<IBeam>, IMaterialPropertiesProxy, IStringValidValuesProvider<BeamProfileStringConverter>
    {

        public static string Translated_X
        {
            get { return OblaLio.Properties.Resources.X; }
        }

        public static string Translated_Y
        {
            get { return OblaLio.Properties.Resources.Y; }
        }

        public static string Translated_ChangeBeamSectionAnchor
        {
            get { return OblaLio.Properties.Resources.SetBeamSectionAnchor; }
        }

        /// <summary>
        /// Backs every explicit interface member below, and holds a reference back to this proxy
        /// along with the beam collection.
        /// </summary>
        private readonly BeamSubProxy<IBeam> beamSubProxy;
        // never null 

        public BeamPropertiesProxy(ICollection<IBeam> beams, bool modifiesDocument)
            : base(beams, modifiesDocument, true, false)
        {
            beamSubProxy = new BeamSubProxy<IBeam>(this, beams, modifiesDocument);

            this.Sort();
        }

        /// <summary>
        /// Returns null when GetLiveTargets yields an empty collection. Otherwise a new proxy, with
        /// its own new sub proxy, covers only the live beams and keeps the current ModifiesDocument
        /// value.
        /// </summary>
        public override IMultiPropertyProxy CreateRefreshedCopy()
        {
            var live = GetLiveTargets();
            return live.Count == 0
                       ? null
                       : new BeamPropertiesProxy(live, ModifiesDocument);
        }

        object IMaterialPropertiesProxy.GetMaterialProps()
        {
            return beamSubProxy.GetMaterialProps();
        }

        object IMaterialPropertiesProxy.GetMaterialDensity()
        {
            return beamSubProxy.GetMaterialDensity();
        }

        object IMaterialPropertiesProxy.GetMaterial()
        {
            return beamSubProxy.GetMaterial();
        }

        object IMaterialPropertiesProxy.GetAnyMaterial()
        {
            return beamSubProxy.GetAnyMaterial();
        }

        void IMaterialPropertiesProxy.SetMaterialProps(object complicated)
        {
            beamSubProxy.SetMaterialProps(complicated);
        }

        IEnumerable<IHasMaterial> IMaterialPropertiesProxy.MaterialTargets
        {
            get { return beamSubProxy.MaterialTargets; }
        }

        IUnits IMaterialPropertiesProxy.ProxyUnits
        {
            get { return beamSubProxy.ProxyUnits; }
        }

        /// <summary>
        /// Cast to the interface so that the sub proxy's implementation for
        /// BeamProfileStringConverter is the one that is read.
        /// </summary>
        ICollection IStringValidValuesProvider<BeamProfileStringConverter>.ValidValues
        {
            get { return ((IStringValidValuesProvider<BeamProfileStringConverter>)beamSubProxy).ValidValues; }
        }
    }
}
