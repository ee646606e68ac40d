using System.Collections;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// Interim face proxy, built until the faces family brings the full NominalFacePropertiesProxy.cs
    /// (which then replaces this file): it shows the sheet-metal junction rows of the selected
    /// faces' junctions, through the junction sub-proxy, as the full proxy does for faces of
    /// junctions. SheetMetalBendPropertiesProxy refreshes into it for junctions of folding parts.
    /// </summary>
    public class NominalFacePropertiesProxy : MultiObjectProxy<INominalFace>,
        IStringValidValuesProvider<VeeDieWidthStringConverter>
    {
        public NominalFacePropertiesProxy(ISession session, ICollection<INominalFace> nomFaces, bool modifiesDocument, bool haveBodiesInSelection = false) :
            base(nomFaces, modifiesDocument, true, false)
        {
            this.session = session;

            // The rows come only when all faces lie on junctions of one type.
            if (SheetMetalPropertiesHelper.ShowSheetMetalJunctionProperties(new CollectionConverter<INominalFace, IEvaluation>(nomFaces)))
                sheetMetalSubProxy = new LegacySheetMetalJunctionSubProxy<INominalFace>(this, session, nomFaces, modifiesDocument);
        }

        public override IMultiPropertyProxy CreateRefreshedCopy()
        {
            var nomFaces = GetLiveTargets();
            if (nomFaces.Count == 0) { return null; }
            return new NominalFacePropertiesProxy(session, nomFaces, ModifiesDocument);
        }

        /// <summary>The vee-die widths of the sub-proxy; none when the faces show no junction rows.</summary>
        ICollection IStringValidValuesProvider<VeeDieWidthStringConverter>.ValidValues
        {
            get
            {
                if (sheetMetalSubProxy == null)
                    return EmptyArray<string>.Default;
                return ((IStringValidValuesProvider<VeeDieWidthStringConverter>)sheetMetalSubProxy).ValidValues;
            }
        }

        private readonly ISession session;
        private readonly LegacySheetMetalJunctionSubProxy<INominalFace> sheetMetalSubProxy;
    }
}
