/*
 * Builds the property-grid rows for one or more selected nominal faces and turns edits to those
 * rows into modeling commands. The constructor decides which groups appear by testing whether
 * every face meets a condition: an offset relationship, a midsurface parent, a thread parent, or a
 * fillet, chamfer or surface type. It registers each row as a getter and setter pair. Getters
 * reduce the per-face values to one shared value through the base class's common-value helpers.
 * Setters parse the edited text and either run commands on the session or defer them through
 * InvokeHelper. Thread, legacy sheet-metal and mesh-control sub-proxies are created only when
 * their conditions hold. Face faults and area are worked out once per instance and kept in fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

using OblaLio.Application;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Reports;
using OblaLio.Numeric;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;
using OblaLio.UserInterface.Appearance;
using OblaLio.UserInterface.Forms.Widgets;
using CheckBox = OblaLio.UserInterface.Forms.Widgets.CheckBox;
using OblaLio.AnsysModelingInterfaces.ComponentReferences;

namespace OblaLio
{
    /// <summary>
    /// Besides the property rows, the class answers valid-value queries for several converters. The
    /// thread and vee-die lists are forwarded to sub-proxies, and the chamfer setback suggestions
    /// are built here from the current right setback.
    /// </summary>
    public class NominalFacePropertiesProxy : MultiObjectProxy<INominalFace>, 
        IStringValidValuesProvider<VeeDieWidthStringConverter>, 
        IValidValuesProvider<NominalThreadType>, 
        IStringValidValuesProvider<NominalThreadStandardSizeStringConverter>, 
        IStringValidValuesProvider<NominalThreadStandardTableStringConverter>,
        IStringValidValuesProvider<NominalThreadInnerDiameterStringConverter>, 
        IStringValidValuesProvider<NominalThreadOuterDiameterStringConverter>,
        IStringValidValuesProvider<NominalChamferLeftDistanceStringConverter>, 
        IStringValidValuesProvider<NominalChamferRightDistanceStringConverter>
    {

        /// <summary>
        /// haveBodiesInSelection affects only the midsurface Driving Dimension row: when it is
        /// true, that row's value is forced to null, which also makes the row read-only. Rows are
        /// added in the order of the steps below, and the Sort call covers only the rows added
        /// before it.
        /// </summary>
        public NominalFacePropertiesProxy(ISession session, ICollection<INominalFace> nomFaces, bool modifiesDocument, bool haveBodiesInSelection = false) :
            base(nomFaces, modifiesDocument, true, false)
        {
            this.session = session;

            // Cleared when the legacy sheet-metal junction sub-proxy takes over. This suppresses
            // the radius and setback rows that would otherwise be added further down for fillet
            // and chamfer faces.
            bool showRadiusOnMainPage = true;

            // The legacy junction sub-proxy is used only when the new sheet-metal mode is off and
            // the helper, given the faces as evaluations, says junction properties should be
            // shown.
            if (!LegacyHelper.NewSheetMetal && SheetMetalPropertiesHelper.ShowSheetMetalJunctionProperties(new CollectionConverter<INominalFace, IEvaluation>(nomFaces)))
            {
                sheetMetalSubProxy = new LegacySheetMetalJunctionSubProxy<INominalFace>(this, session, nomFaces, modifiesDocument);
                showRadiusOnMainPage = false;
            }

            // Collects the mesh face control of each face and drops the faces that have none. One
            // face with a control is therefore enough to create the sub-proxy.
            var meshFaceControl = from nomFace in nomFaces
                                  select AnalysisMeshFaceControl.GetControl(nomFace) into meshControl
                                  where meshControl != null
                                  select meshControl;

            // Materialised once so that the query is not run a second time, first by Any and then
            // by the sub-proxy.
            var meshFaceControlsList = meshFaceControl.ToList();

            if (meshFaceControlsList.Any())
            {
                meshControlSubProxy = new AnalysisMeshFaceControlSubProxy<INominalFace>(this, meshFaceControlsList, modifiesDocument);
            }

            // The thin-wall group appears only when every target has a live, non-deleted offset
            // relationship.
            if (ContainsRelationships())
            {
                var isSheetMetal = GetIsSheetMetal();
                // Only an agreed false adds the Offset row and uses the general baseline
                // converter. An agreed true, or a mixed selection that gives null, shows only
                // Baseline, with the sheet-metal converter. For example, one folded sheet-metal
                // face plus one plain thin face gives null, so no Offset row is added.
                if (isSheetMetal.HasValue && !isSheetMetal.Value)
                {
                    Properties.Add(new PropertyData("Offset", OblaLio.Properties.Resources.Offset, typeof(string), ThinGroup, OblaLio.Properties.Resources.EmptyHelp, GetOffset(), SetOffset, GetOffset, null, OblaLio.Properties.Resources.ChangeOffset));
                    Properties.Add(new PropertyData("Baseline Face", OblaLio.Properties.Resources.Baseline, typeof(BaselineOptions), ThinGroup, OblaLio.Properties.Resources.EmptyHelp, null, typeof(BaselineOptionsConverter), GetBaseline(), SetBaseline, GetBaseline, null, false, OblaLio.Properties.Resources.ChangeBaseLine));
                }
                else
                {
                    Properties.Add(new PropertyData("Baseline Face", OblaLio.Properties.Resources.Baseline, typeof(BaselineOptions), ThinGroup, OblaLio.Properties.Resources.EmptyHelp, null, typeof(SheetMetalBaselineOptionsConverter), GetBaseline(), SetBaseline, GetBaseline, null, false, OblaLio.Properties.Resources.ChangeBaseLine));
                }
            }

            var interactionWindow = InteractionWindow.ActiveWindow;

            // The midsurface group appears only when every face belongs to a midsurface body that
            // is not closed.
            if (ContainsMidsurfaces())
            {
                // Kept in a local so that the read-only test of the Driving Dimension row below
                // can check whether a shared thickness exists.
                object thickness = GetMidsurfaceThickness();
                Properties.Add(new PropertyData("Thickness", OblaLio.Properties.Resources.Thickness, typeof(string), MidSurfaceGroup, OblaLio.Properties.Resources.EmptyHelp, thickness, SetMidsurfaceThickness, GetMidsurfaceThickness, null, OblaLio.Properties.Resources.ChangeThickness));

                Properties.Add(new PropertyData("OffsetType", OblaLio.Properties.Resources.OffsetType, typeof(MidSurfaceOffsetType), MidSurfaceGroup, OblaLio.Properties.Resources.EmptyHelp, null, typeof(MidSurfaceOffsetTypeConverter), GetMidsurfaceOffsetType(), SetMidsurfaceOffsetType, GetMidsurfaceOffsetType, null, false, OblaLio.Properties.Resources.ChangeOffsetType));

                // The Driving Dimension row needs an Ansys licence and a selection tool as the
                // active tool. With no active window, the null-conditional gives null, the type
                // test fails, and the row is skipped.
                if (License.Instance.IsAnsys && (interactionWindow?.ActiveTool is ISelectionTool))
                {
                    object value = haveBodiesInSelection ? null : GetHasMidsurfaceDrivingDim();
                    PropertyData drivingDim = new PropertyData("Driving Dimension", OblaLio.Properties.Resources.MidSurfaceDrivingDim, typeof(bool), MidSurfaceGroup, OblaLio.Properties.Resources.EmptyHelp, null,
                        typeof(BooleanConverter), value, CreateMidsurfaceDrivingDim, GetHasMidsurfaceDrivingDim, null, false, OblaLio.Properties.Resources.MidSurfaceCreateDrivingDim);
                    // The row is locked when its value is unknown, when it is already true
                    // (meaning the dimension action button is disabled), or when the faces share
                    // no thickness. For example, with bodies in the selection the value is null,
                    // so the row is read-only even though a setter was passed.
                    if (value == null || Convert.ToBoolean(value) || thickness == null)
                    {
                        drivingDim.Attributes = new Attribute[] { ReadOnlyAttribute.Yes };
                    }

                    Properties.Add(drivingDim);
                }
            }

            // The curvature rows are added only while the active tool is the curvature analysis
            // tool. Both rows have only getters, which read the tool's current extremes whenever
            // they are evaluated.
            if ((interactionWindow?.ActiveTool as IAnalysisCurvatureTool) != null)
            {
                var valueMin = new PropertyData(
                    "Gauss curvature minimum absolute value",
                    OblaLio.Properties.Resources.FaceCurvatureMin,
                    typeof(double),
                    AnalysisGroup,
                    OblaLio.Properties.Resources.EmptyHelp,
                    null,
                    null,
                    GetMinCurvature,
                    null,
                    string.Empty);

                var valueMax = new PropertyData(
                    "Gauss curvatute maximum absolute value",
                    OblaLio.Properties.Resources.FaceCurvatureMax,
                    typeof(double),
                    AnalysisGroup,
                    OblaLio.Properties.Resources.EmptyHelp,
                    null,
                    null,
                    GetMaxCurvature,
                    null,
                    string.Empty);

                Properties.Add(valueMin);
                Properties.Add(valueMax);
            }

            // Stays true only if every face's parent is a nominal thread, and the loop stops at
            // the first face that is not. An empty face collection leaves it true.
            bool allThreadFaces = true;
            foreach (INominalFace nomFace in nomFaces)
            {
                if (!(nomFace.Parent is INominalThread))
                {
                    allThreadFaces = false;
                    break;
                }
            }

            if (allThreadFaces)
            {
                // Built over the parent threads of the faces. Because of the check above, each
                // as-cast yields a thread.
                threadProxy = new NominalThreadPropertiesProxy(
                    CollectionHelper.ConvertAll<INominalFace, INominalThread>(nomFaces, nomFace => nomFace.Parent as INominalThread),
                    modifiesDocument,
                    false);

                // The thread proxy's rows are appended directly to this list, so editing them runs
                // the thread proxy's own setters. The thread valid-value members further down
                // forward to the same proxy.
                foreach (var p in threadProxy.Properties)
                {
                    Properties.Add(p);
                }
            }

            // Color and Style are passed no setter delegate, so here they only display a value,
            // which their getters recompute.
            var propertyColor = new PropertyData(
                "Color",
                OblaLio.Properties.Resources.Color,
                typeof(ColorHelper<IColor>),
                AppearanceGroup,
                OblaLio.Properties.Resources.EmptyHelp,
                GetColor(),
                null,
                GetColor,
                null,
                OblaLio.Properties.Resources.ChangeColor);

            Properties.Add(propertyColor);

            var propertyStyle = new PropertyData(
                "Style",
                OblaLio.Properties.Resources.Style,
                typeof(string),
                AppearanceGroup,
                OblaLio.Properties.Resources.EmptyHelp,
                GetStyle(),
                null,
                GetStyle,
                null,
                OblaLio.Properties.Resources.ChangeColor);

            Properties.Add(propertyStyle);

            // Everything added after this call (Shape, the face-type choice, radius, setbacks and
            // the Disco rows) is left out of whatever ordering Sort applies.
            Sort();

            // GetFaceType returns a boxed FaceType or null. Null is read as Other, which sends the
            // selection to the surface-type branch below.
            var faceType = GetFaceType();

            FaceType t = faceType == null ? FaceType.Other : (FaceType)faceType;

            var propertyModelerSurfaceTypeString = new PropertyData(
                       "Shape",
                       OblaLio.Properties.Resources.Shape,
                       typeof(string),
                       FaceTypeGroup,
                       OblaLio.Properties.Resources.EmptyHelp,
                       GetModelerSurfaceTypeString(),
                       null,
                       GetModelerSurfaceTypeString,
                       null,
                       null);

            // Locked through the attribute in addition to having no setter delegate.
            propertyModelerSurfaceTypeString.Attributes = new Attribute[] { ReadOnlyAttribute.Yes };
            Properties.Add(propertyModelerSurfaceTypeString);

            // A fillet selection gets a Round choice and, unless the sheet-metal sub-proxy took
            // over, a radius row.
            if (t == FaceType.Fillet)
            {
                Properties.Add(new PropertyData("Round", OblaLio.Properties.Resources.Round, typeof(FaceType), FaceTypeGroup, OblaLio.Properties.Resources.EmptyHelp, null, typeof(RoundFaceTypeOptionsConverter), faceType, SetFaceType, GetFaceType, null, false, OblaLio.Properties.Resources.ChangeFaceType));

                if (showRadiusOnMainPage)
                {
                    // IsVariableFillet returns null when the faces disagree. GetValueOrDefault
                    // treats that as constant, so a mixed selection gets the editable radius row.
                    bool? isVarFillet = IsVariableFillet();
                    if (isVarFillet.GetValueOrDefault())
                    {
                        // For variable fillets the radius row always shows the Varies text and has
                        // no setter.
                        Properties.Add(new PropertyData("Radius", OblaLio.Properties.Resources.Radius, typeof(string), FaceTypeGroup, OblaLio.Properties.Resources.RadiusHelp, GetRadiusVariableFillet(), null, GetRadiusVariableFillet, null, OblaLio.Properties.Resources.ChangeRadius));
                    }
                    else
                    {
                        Properties.Add(new PropertyData("Radius", OblaLio.Properties.Resources.Radius, typeof(string), FaceTypeGroup, OblaLio.Properties.Resources.RadiusHelp, GetRadius(), SetRadius, GetRadius, null, OblaLio.Properties.Resources.ChangeRadius));
                    }
                }
            }

            else if (t == FaceType.Chamfer)
            {
                // The setback rows use the chamfer distance converters, which draw their
                // suggestions from the two setback valid-value members near the end of the class.
                Properties.Add(new PropertyData(ChamferJournalName, OblaLio.Properties.Resources.Chamfer, typeof(FaceType), FaceTypeGroup, OblaLio.Properties.Resources.EmptyHelp, null, typeof(ChamferFaceTypeOptionsConverter), faceType, SetFaceType, GetFaceType, null, false, OblaLio.Properties.Resources.ChangeFaceType));
                if (showRadiusOnMainPage)
                {
                    Properties.Add(new PropertyData("Setback #1", OblaLio.Properties.Resources.Setback1, typeof(string), FaceTypeGroup, OblaLio.Properties.Resources.RadiusHelp, null, typeof(NominalChamferLeftDistanceStringConverter), GetLeftDistance(), SetLeftDistance, GetLeftDistance, null, false, OblaLio.Properties.Resources.ChangeDistance));
                    Properties.Add(new PropertyData("Setback #2", OblaLio.Properties.Resources.Setback2, typeof(string), FaceTypeGroup, OblaLio.Properties.Resources.RadiusHelp, null, typeof(NominalChamferRightDistanceStringConverter), GetRightDistance(), SetRightDistance, GetRightDistance, null, false, OblaLio.Properties.Resources.ChangeDistance));
                }
            }
            else
            {
                // Other, Setback and unknown face types come here. The face-type choice offered
                // depends on the shared surface type, and a null surface type falls back to
                // Modeler.
                var mFaceTypeO = GetModelerSurfaceType();
                var mFaceType = mFaceTypeO == null ? SurfaceType.Modeler : (SurfaceType)mFaceTypeO;

                // Cone and plane faces are offered conversion to a chamfer, and cylinder and torus
                // faces conversion to a round. Sphere and Modeler faces get no face-type row.
                if (mFaceType == SurfaceType.Cone || mFaceType == SurfaceType.Plane)
                {
                    Properties.Add(new PropertyData(ChamferJournalName, OblaLio.Properties.Resources.Chamfer, typeof(FaceType), FaceTypeGroup, OblaLio.Properties.Resources.EmptyHelp, null, typeof(ChamferFaceTypeOptionsConverter), faceType, SetFaceType, GetFaceType, null, false, OblaLio.Properties.Resources.ChangeFaceType));
                }
                else if (mFaceType == SurfaceType.Cylinder || mFaceType == SurfaceType.Torus)
                {
                    Properties.Add(new PropertyData(RoundJournalName, OblaLio.Properties.Resources.Round, typeof(FaceType), FaceTypeGroup, OblaLio.Properties.Resources.EmptyHelp, null, typeof(RoundFaceTypeOptionsConverter), faceType, SetFaceType, GetFaceType, null, false, OblaLio.Properties.Resources.ChangeFaceType));
                }
            }

            // Disco mode adds getter-only geometry rows in their own group, reusing the same
            // getters as the debug rows.
            if (ApplicationHelper.Instance.IsDisco)
            {
                Properties.Add(new PropertyData("Face Area", OblaLio.Properties.Resources.DiscoFaceArea, typeof(double), OblaLio.Properties.Resources.DiscoPropertiesGroup, OblaLio.Properties.Resources.EmptyHelp, GetArea(), null, GetArea, null, null));
                Properties.Add(new PropertyData("Face Normal", OblaLio.Properties.Resources.DiscoFaceNormal, typeof(string), OblaLio.Properties.Resources.DiscoPropertiesGroup, OblaLio.Properties.Resources.EmptyHelp, GetFaceNormal(), null, GetFaceNormal, null, null));
                Properties.Add(new PropertyData("Face Midpoint", OblaLio.Properties.Resources.DiscoFaceMidPoint, typeof(Point3D), OblaLio.Properties.Resources.DiscoPropertiesGroup, OblaLio.Properties.Resources.EmptyHelp, GetFaceMidPoint(), null, GetFaceMidPoint, null, null));
                Properties.Add(new PropertyData("Centroid", OblaLio.Properties.Resources.DiscoCentroid, typeof(Point3D), OblaLio.Properties.Resources.DiscoPropertiesGroup, OblaLio.Properties.Resources.EmptyHelp, GetCentroid(), null, GetCentroid, null, null));
            }
        }

        /// <summary>
        /// Returns the shared variable-fillet flag, or null when TryGetCommonValue finds no single
        /// value across Targets.
        /// </summary>
        bool? IsVariableFillet()
        {
            bool result;
            if (CollectionHelper.TryGetCommonValue(Targets, nomFace => Fillet3DHelper.IsVariableFilletFace(nomFace), out result))
                return result;
            return null;
        }

        /// <summary>
        /// A face counts as sheet metal when it is folded or unfolded. The non-short-circuit |
        /// calls both helpers for every face. The result is null when the faces disagree.
        /// </summary>
        bool? GetIsSheetMetal()
        {
            bool result;
            if (CollectionHelper.TryGetCommonValue(Targets,
                nomFace => SheetMetalHelper.IsFoldedSheetMetal(nomFace) | SheetMetalHelper.IsUnfoldedSheetMetal(nomFace),
                out result))
                return result;
            return null;
        }

        /// <summary>
        /// Rebuilds the proxy from the targets that are still alive and returns null when none
        /// survive. haveBodiesInSelection is not passed, so it defaults to false in the copy. The
        /// new instance also starts with empty fault and area caches.
        /// </summary>
        public override IMultiPropertyProxy CreateRefreshedCopy()
        {
            var nomFaces = GetLiveTargets();
            if (nomFaces.Count == 0) { return null; }
            return new NominalFacePropertiesProxy(session, nomFaces, ModifiesDocument);
        }

        bool IsFilletFaces()
        {
            object commonValue = GetCommonValueInLiveTargets(nomFace => Fillet3DHelper.IsFilletFace(nomFace));
            if (commonValue == null) return false;
            return (bool)commonValue;
        }

        /// <summary>
        /// The base class's debug rows come first, then the face-specific ones.
        /// </summary>
        protected override void AddDebugProperties()
        {
            base.AddDebugProperties();
            AddNominalFaceDebugProperties();
        }

        /// <summary>
        /// Every debug row has only a getter. The Ansys ID rows need modeling or meshing
        /// integration. The thin-wall and coaxial rows need every target to have a live
        /// relationship or group.
        /// </summary>
        void AddNominalFaceDebugProperties()
        {
            Properties.Add(new PropertyData("Face Area", OblaLio.Properties.DebugResources.Area, typeof(double), OblaLio.Properties.DebugResources.DebugGroup, OblaLio.Properties.Resources.EmptyHelp, GetArea(), null, GetArea, null, null));
            Properties.Add(new PropertyData("Modeler Face", OblaLio.Properties.DebugResources.ModelerFace, typeof(string), OblaLio.Properties.DebugResources.DebugGroup, OblaLio.Properties.Resources.EmptyHelp, GetModelerFaceId(), null, GetModelerFaceId, null, null));
            Properties.Add(new PropertyData("Face Normal", OblaLio.Properties.DebugResources.FaceNormal, typeof(string), OblaLio.Properties.DebugResources.DebugGroup, OblaLio.Properties.Resources.EmptyHelp, GetFaceNormal(), null, GetFaceNormal, null, null));
            Properties.Add(new PropertyData("Face Midpoint", OblaLio.Properties.DebugResources.FaceMidPoint, typeof(Point3D), OblaLio.Properties.DebugResources.DebugGroup, OblaLio.Properties.Resources.EmptyHelp, GetFaceMidPoint(), null, GetFaceMidPoint, null, null));
            // Either incubator flag is enough for the three reference ID rows.
            if (IsModelingEnabled())
            {
                Properties.Add(new PropertyData(
                    "Ansys Reference ID",
                    "Ansys Reference ID",
                    typeof(int),
                    OblaLio.Properties.DebugResources.DebugGroup,
                    OblaLio.Properties.Resources.EmptyHelp,
                    GetAnsysModelingReferenceId(),
                    null,
                    GetAnsysModelingReferenceId,
                    null,
                    null));

                Properties.Add(new PropertyData(
                    "Ansys Part ID",
                    "Ansys Part ID",
                    typeof(int),
                    OblaLio.Properties.DebugResources.DebugGroup,
                    OblaLio.Properties.Resources.EmptyHelp,
                    GetAnsysModelingPartId(),
                    null,
                    GetAnsysModelingPartId,
                    null,
                    null));

                Properties.Add(new PropertyData(
                    "Ansys TOPO ID",
                    "Ansys TOPO ID",
                    typeof(int),
                    OblaLio.Properties.DebugResources.DebugGroup,
                    OblaLio.Properties.Resources.EmptyHelp,
                    GetAnsysModelingTopoId(),
                    null,
                    GetAnsysModelingTopoId,
                    null,
                    null));
            }
            // Only the meshing flag brings the element and node counts, which ask the mesher for
            // statistics.
            if (IncubatorOptions.AnsysMeshingIntegration)
            {
                Properties.Add(new PropertyData("Number of Elements", "Number of Elements", typeof(int), OblaLio.Properties.DebugResources.DebugGroup, OblaLio.Properties.Resources.EmptyHelp, GetAnsysMeshElementsCount(), null, GetAnsysMeshElementsCount, null, null));
                Properties.Add(new PropertyData("Number of Nodes", "Number of Nodes", typeof(int), OblaLio.Properties.DebugResources.DebugGroup, OblaLio.Properties.Resources.EmptyHelp, GetAnsysMeshNodesCount(), null, GetAnsysMeshNodesCount, null, null));
            }
            // Uses the overload with a converter type, so the reversed flag is shown through
            // BooleanConverter.
            Properties.Add(new PropertyData("Reversed", OblaLio.Properties.DebugResources.IsReversed, typeof(bool), OblaLio.Properties.DebugResources.DebugGroup, OblaLio.Properties.Resources.EmptyHelp, null, typeof(BooleanConverter), GetIsReversed(), null, GetIsReversed, null, false, null));
            // Same all-faces test as the constructor's thin group, here showing the raw offset and
            // the monikers of the two related faces.
            if (ContainsRelationships())
            {
                Properties.Add(new PropertyData("Raw Offset", OblaLio.Properties.DebugResources.DebugOffset, typeof(string), OblaLio.Properties.DebugResources.DebugThinGroup, OblaLio.Properties.Resources.EmptyHelp, GetDebugOffset(), null, GetDebugOffset, null, null));
                Properties.Add(new PropertyData("First Face", OblaLio.Properties.DebugResources.FirstFace, typeof(string), OblaLio.Properties.DebugResources.DebugThinGroup, OblaLio.Properties.Resources.EmptyHelp, GetFirstFace(), null, GetFirstFace, null, null));
                Properties.Add(new PropertyData("Second Face", OblaLio.Properties.DebugResources.SecondFace, typeof(string), OblaLio.Properties.DebugResources.DebugThinGroup, OblaLio.Properties.Resources.EmptyHelp, GetSecondFace(), null, GetSecondFace, null, null));
            }
            if (ContainsCoaxialFaceGroups())
            {
                Properties.Add(new PropertyData("Moniker", OblaLio.Properties.DebugResources.Moniker, typeof(string), OblaLio.Properties.DebugResources.DebugCoaxialFacesGroup, OblaLio.Properties.Resources.EmptyHelp, GetCoaxialGroupMoniker(), null, GetCoaxialGroupMoniker, null, null));
                Properties.Add(new PropertyData("Number of Faces", OblaLio.Properties.DebugResources.FaceCount, typeof(string), OblaLio.Properties.DebugResources.DebugCoaxialFacesGroup, OblaLio.Properties.Resources.EmptyHelp, GetCoaxialFaceCount(), null, GetCoaxialFaceCount, null, null));
            }
            Properties.Add(new PropertyData("Faults", OblaLio.Properties.DebugResources.Faults, typeof(string), OblaLio.Properties.DebugResources.DebugGroup, OblaLio.Properties.Resources.EmptyHelp, GetFaults(), null, GetFaults, null, null));
        }

        /// <summary>
        /// True when either the modeling or the meshing integration flag is set.
        /// </summary>
        private bool IsModelingEnabled()
        {
            bool ansysModeling = IncubatorOptions.AnsysModelingIntegration;
            bool ansysMesh = IncubatorOptions.AnsysMeshingIntegration;
            return ansysModeling || ansysMesh;
        }

        /// <summary>
        /// A relationship that is marked deleted is returned as null, so every caller treats that
        /// face as having no offset relationship.
        /// </summary>
        static IOffsetRelationship GetRelationship(INominalFace nomFace)
        {
            IOffsetRelationship result = nomFace.FindRelationship<IOffsetRelationship>();
            if ((result != null) && result.IsDeleted)
                result = null;
            return result;
        }

        /// <summary>
        /// Computes the modeler face's centre of mass and formats it as a point in the proxy's
        /// current units.
        /// </summary>
        object GetCentroid()
        {
            return GetCommonValueInLiveTargets(nomFace =>
            {
                var point3D = nomFace.ModelerFace.GetCenterOfMass();
                return Point3DFormat.FormatPoint3DOrDirection(point3D.X, point3D.Y, point3D.Z, Units);
            });
        }

        /// <summary>
        /// Returns false at the first target without a live relationship. With no targets the loop
        /// never runs and the result is true. SetOffset checks this again at edit time.
        /// </summary>
        bool ContainsRelationships()
        {
            foreach (INominalFace master in Targets)
            {
                if (GetRelationship(master) == null)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false at the first face whose parent is not a midsurface body or whose body is
        /// closed. With no targets the result is true. Both the constructor and the midsurface
        /// setters rely on this check.
        /// </summary>
        bool ContainsMidsurfaces()
        {
            foreach (INominalFace master in Targets)
            {
                INominalBody parent = master.Parent;
                if (!NominalMidsurfaceBodyHelper.IsMidsurfaceBody(master.Parent) || parent.Form.Body.IsClosedBody)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Applies the same deleted-means-absent rule as GetRelationship, here for coaxial face
        /// groups.
        /// </summary>
        static ICoaxialFaceGroup GetCoaxialFaceGroup(INominalFace nomFace)
        {
            ICoaxialFaceGroup result = nomFace.FindGroup<ICoaxialFaceGroup>();
            if ((result != null) && result.IsDeleted)
                result = null;
            return result;
        }

        /// <summary>
        /// Returns true only when every target belongs to a live coaxial group, and true when there
        /// are no targets.
        /// </summary>
        bool ContainsCoaxialFaceGroups()
        {
            foreach (INominalFace master in Targets)
            {
                if (GetCoaxialFaceGroup(master) == null)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// The fault check runs once per proxy over the live master faces, and the out text of
        /// CheckFaults is each face's value. faceChecked is set even when the result is null, so
        /// later reads never run the check again.
        /// </summary>
        object GetFaults()
        {
            if (!faceChecked)
            {
                faceCheckResult = GetCommonValue(WalkLiveTargetMasters(), nomFace =>
                {
                    string _;
                    nomFace.ModelerFace.CheckFaults(out _);
                    return _;
                });
                faceChecked = true;
            }

            return faceCheckResult;
        }

        /// <summary>
        /// The raw area is cached on the first call, but formatting happens on every call, so the
        /// current Units apply each time. In Disco mode only the face returned by
        /// SingleMemberOrDefault is measured. When that is null, area stays null and null is
        /// returned unformatted.
        /// </summary>
        object GetArea()
        {
            if (!areaValid)
            {
                if (RuntimeHelper.IsDisco)
                {
                    var face = WalkLiveTargets().SingleMemberOrDefault();
                    area = face?.ModelerFace.Area;
                }
                else
                {
                    area = GetCommonValueInLiveTargets(nomFace => nomFace.ModelerFace.Area);
                }
                areaValid = true;
            }
            if (area is double)
                return Length.Format((double)area, Units.CreateLocalCopy().Squared, true, Length.FormatOptions.Default);
            return area;
        }

        /// <summary>
        /// The modeler face object itself is the common value, taken from the live master faces.
        /// </summary>
        object GetModelerFaceId()
        {
            return GetCommonValue(WalkLiveTargetMasters(), nomFace => nomFace.ModelerFace);
        }

        /// <summary>
        /// Maps the shared surface type of the master faces to its localised name. A null result,
        /// or a type not listed here, gives the empty string, which the Shape row then shows.
        /// </summary>
        private string GetModelerSurfaceTypeString()
        {
            var converter = new SurfaceTypeOptionsConverter();

            var value = GetCommonValue(WalkLiveTargetMasters(), nomFace => nomFace.ModelerFace.SurfaceType);
            if (value == null)
                return string.Empty;

            switch ((SurfaceType)value)
            {
                case SurfaceType.Cone:
                    return OblaLio.Properties.Resources.Cone;
                case SurfaceType.Cylinder:
                    return OblaLio.Properties.Resources.Cylinder;
                case SurfaceType.Modeler:
                    return OblaLio.Properties.Resources.Modeler;
                case SurfaceType.Plane:
                    return OblaLio.Properties.Resources.Plane;
                case SurfaceType.Sphere:
                    return OblaLio.Properties.Resources.Sphere;
                case SurfaceType.Torus:
                    return OblaLio.Properties.Resources.Torus;
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns the boxed SurfaceType shared by the live master faces, or null. The constructor
        /// reads null as Modeler.
        /// </summary>
        private object GetModelerSurfaceType()
        {
            return GetCommonValue(WalkLiveTargetMasters(), nomFace => nomFace.ModelerFace.SurfaceType);
        }

        /// <summary>
        /// A failure on one face is written to the trace and turns that face's value into an empty
        /// string, so the getter does not throw.
        /// </summary>
        object GetFaceNormal()
        {
            return GetCommonValueInLiveTargets(nomFace =>
            {
                try
                {
                    return FaceGeometry.Normal(nomFace.ModelerFace).ToString();
                }
                catch (Exception ex)
                {
                    DebugOrTrace.WriteLine(ex.Message);
                }
                return "";
            });
        }

        /// <summary>
        /// In Disco mode the midpoint is formatted in the proxy's units, like the centroid;
        /// otherwise Point3D.ToString is used. Exceptions are logged and give an empty string, as
        /// in GetFaceNormal.
        /// </summary>
        object GetFaceMidPoint()
        {
            return GetCommonValueInLiveTargets(nomFace =>
            {
                try
                {
                    var point3D = FaceGeometry.MidPoint(nomFace.ModelerFace);
                    if (ApplicationHelper.Instance.IsDisco)
                    {
                        return Point3DFormat.FormatPoint3DOrDirection(point3D.X, point3D.Y, point3D.Z, Units);
                    }

                    return point3D.ToString();
                }
                catch (Exception ex)
                {
                    DebugOrTrace.WriteLine(ex.Message);
                }
                return "";
            });
        }

        /// <summary>
        /// Reports the modeler face's reversed flag, which the debug row shows through
        /// BooleanConverter.
        /// </summary>
        object GetIsReversed()
        {
            return GetCommonValueInLiveTargets(nomFace => nomFace.ModelerFace.IsReversed);
        }

        /// <summary>
        /// Shows the formatted length with its sign kept, followed by the raw stored double in
        /// parentheses. For example, a stored offset of -0.002 appears as its formatted negative
        /// length followed by "(-0.002)".
        /// </summary>
        object GetDebugOffset()
        {
            return GetCommonValueInLiveTargets(nomFace =>
            {
                var offset = GetRelationship(nomFace);
                if (offset != null) return Length.Format(offset.Offset, this, Length.FormatOptions.DefaultAllowNegative) + " (" + offset.Offset + ")";
                return string.Empty;
            });
        }

        /// <summary>
        /// Moniker of the relationship's first face, or an empty string when the face has no live
        /// relationship.
        /// </summary>
        object GetFirstFace()
        {
            return GetCommonValueInLiveTargets(nomFace =>
            {
                var offset = GetRelationship(nomFace);
                if (offset != null) return offset.FirstFace.Moniker.ToString();
                return string.Empty;
            });
        }

        /// <summary>
        /// Moniker of the relationship's second face. The empty string marks faces without a
        /// relationship, as in GetFirstFace.
        /// </summary>
        object GetSecondFace()
        {
            return GetCommonValueInLiveTargets(nomFace =>
            {
                var offset = GetRelationship(nomFace);
                if (offset != null) return offset.SecondFace.Moniker.ToString();
                return string.Empty;
            });
        }

        /// <summary>
        /// Moniker of the face's live coaxial group as text, or an empty string when the face is in
        /// no group.
        /// </summary>
        object GetCoaxialGroupMoniker()
        {
            return GetCommonValueInLiveTargets(nomFace =>
            {
                var coaxialFaceGroup = GetCoaxialFaceGroup(nomFace);
                if (coaxialFaceGroup != null) return coaxialFaceGroup.Moniker.ToString();
                return string.Empty;
            });
        }

        /// <summary>
        /// Number of faces in the coaxial group, as a string so that it fits the row's string type.
        /// </summary>
        object GetCoaxialFaceCount()
        {
            return GetCommonValueInLiveTargets(nomFace =>
            {
                var coaxialFaceGroup = GetCoaxialFaceGroup(nomFace);
                if (coaxialFaceGroup != null) return coaxialFaceGroup.Faces.Count.ToString();
                return string.Empty;
            });
        }

        /// <summary>
        /// Takes the absolute value, so the sign of the stored offset is hidden here. Only the Raw
        /// Offset debug row shows it.
        /// </summary>
        object GetOffset()
        {
            return GetCommonValue(WalkLiveTargetMasters(), nomFace =>
            {
                var offset = GetRelationship(nomFace);
                if (offset != null) return Length.Format(Math.Abs(offset.Offset), this);
                return string.Empty;
            });
        }

        /// <summary>
        /// Does nothing unless every target still has a relationship and TryGetOffsetArgument
        /// parses the text. Its last argument is false here and true in the midsurface thickness
        /// setter. Then one ModifyThinCommand runs for each entry, in the order returned by
        /// PullHelper.SortFaces, using the entry's Value.
        /// </summary>
        void SetOffset(object value)
        {
            double thickness;
            if (ContainsRelationships() && ModifyThinCommand.TryGetOffsetArgument(this, value as string, out thickness, false))
            {
                foreach (var item in PullHelper.SortFaces(TargetMasters))
                    session.ExecuteCommand(new ModifyThinCommand(InteractionWindow.ActiveWindow, thickness, item.Value));
            }
        }

        /// <summary>
        /// Faces without a relationship report None. For the others, the converter works out the
        /// option from the relationship as seen from this face.
        /// </summary>
        object GetBaseline()
        {
            return GetCommonValue(WalkLiveTargetMasters(), nomFace => GetRelationship(nomFace) == null ? BaselineOptions.None : BaselineOptionsConverter.GetBaselineOptionsFromRelationship(GetRelationship(nomFace), nomFace));
        }

        /// <summary>
        /// Runs per master face. Face1 makes this face the baseline, Face2 makes the relationship's
        /// other face the baseline, Middle centres it, and NoBaseline removes the thin relationship
        /// for this face alone. Any other option, such as None, matches no case and runs nothing.
        /// </summary>
        void SetBaseline(object value)
        {
            BaselineOptions option = (BaselineOptions)value;
            foreach (INominalFace nomFace in TargetMasters)
            {
                IOffsetRelationship offset = GetRelationship(nomFace);
                switch (option)
                {
                    case BaselineOptions.NoBaseline:
                        session.ExecuteCommand(new RemoveThinCommand(CollectionHelper.Create(nomFace)));
                        break;
                    case BaselineOptions.Middle:
                        session.ExecuteCommand(new ModifyBaselineCommand(offset, OffsetRelationshipBaseline.Middle));
                        break;
                    case BaselineOptions.Face1:
                        session.ExecuteCommand(new ModifyBaselineCommand(offset, nomFace));
                        break;
                    case BaselineOptions.Face2:
                        session.ExecuteCommand(new ModifyBaselineCommand(offset, offset.GetOtherFace(nomFace)));
                        break;
                }
            }
        }

        /// <summary>
        /// Returns null when the parent is not a midsurface body or has no thickness stored for the
        /// face. The constructor relies on that null to lock the Driving Dimension row.
        /// </summary>
        object GetMidsurfaceThickness()
        {
            return GetCommonValue(WalkLiveTargetMasters(), nomFace =>
            {
                INominalMidsurfaceBody body = nomFace.Parent as INominalMidsurfaceBody;
                if (body == null) return null;
                double thickness;
                if (body.TryGetFaceThickness(nomFace, out thickness))
                    return Length.Format(thickness, this);
                return null;
            });
        }

        /// <summary>
        /// Checks the midsurface condition again at edit time, then runs one
        /// ConvertMidsurfaceBodiesCommand over all targets through Session.Current instead of the
        /// stored session.
        /// </summary>
        void SetMidsurfaceThickness(object value)
        {
            double thickness;
            if (ContainsMidsurfaces() && ModifyThinCommand.TryGetOffsetArgument(this, value as string, out thickness, true))
                Session.Current.ExecuteCommand(new ConvertMidsurfaceBodiesCommand(InteractionWindow.ActiveWindow,
                                                                                  CollectionHelper.ConvertAll<INominalFace, IEvaluation>(Targets),
                                                                                  thickness, true));
        }

        /// <summary>
        /// Returns null at each missing link (not a midsurface face, no window, no selection tool,
        /// no tool proxy). Otherwise it returns the negation of the dimension action button state.
        /// For example, an enabled button gives false, which leaves the row editable when a
        /// thickness is shared.
        /// </summary>
        object GetHasMidsurfaceDrivingDim()
        {
            return GetCommonValue(WalkLiveTargetMasters(), nomFace =>
            {
                if (!(nomFace.Parent is INominalMidsurfaceBody))
                    return null;
                var window = InteractionWindow.ActiveWindow;
                if (window == null) return null;
                var activeTool = window.ActiveTool as ISelectionTool;
                if (activeTool == null) return null;
                var selToolProxy = activeTool as IHasToolProxy;
                if (selToolProxy == null) return null;
                return !selToolProxy.EnableDimensionActionButton;
            });
        }

        object GetMidsurfaceOffsetType()
        {
            return GetCommonValue(WalkLiveTargetMasters(), nomFace =>
            {
                INominalMidsurfaceBody body = nomFace.Parent as INominalMidsurfaceBody;
                if (body != null)
                    return body.BodyOffsetType;
                return null;
            });
        }

        /// <summary>
        /// Casts the chosen value directly to the enum and runs one
        /// ChangeMidsurfaceOffsetTypeCommand over all targets.
        /// </summary>
        void SetMidsurfaceOffsetType(object value)
        {
            var offsetType = (MidSurfaceOffsetType)value;
            Session.Current.ExecuteCommand(new ChangeMidsurfaceOffsetTypeCommand(InteractionWindow.ActiveWindow,
                                                                                 CollectionHelper.ConvertAll<INominalFace, IEvaluation>(Targets),
                                                                                 offsetType, true));
        }

        /// <summary>
        /// Only a true value does anything. The button state is read again at edit time, and the
        /// method returns early when the button is disabled, whatever the value shown in the row.
        /// </summary>
        void CreateMidsurfaceDrivingDim(object value)
        {
            if (Convert.ToBoolean(value) && ContainsMidsurfaces())
            {
                bool enabled = false;
                var window = InteractionWindow.ActiveWindow;
                if (window != null
                    && window.ActiveTool as ISelectionTool != null)
                {
                    var selToolProxy = window.ActiveTool as IHasToolProxy;
                    if (selToolProxy != null)
                        enabled = selToolProxy.EnableDimensionActionButton;
                }

                if (!enabled) return;

                // When a part is current, the root context is wrapped in a ConvertingContext for
                // that part before its selection is read.
                IInteractionContext rootContext = window.RootContext;
                var currentPart = window.GetCurrentPart();
                if (currentPart != null)
                    rootContext = new ConvertingContext(window.RootContext, currentPart);

                // A named selection group is created only when the primary and secondary
                // selections together hold at least one item.
                if ((rootContext.Selection.Count + rootContext.SecondarySelection.Count) > 0)
                {
                    var command = new CreateNamedSelectionGroupCommand(window, rootContext, true, true);
                    Session.Current.ExecuteCommand(command);
                }
            }
        }

        /// <summary>
        /// Chamfer information is checked first, so a face that also passes the fillet test still
        /// reports Chamfer. A fillet face whose IsFillet is false reports Setback.
        /// </summary>
        object GetFaceType()
        {
            return GetCommonValueInLiveTargets(nomFace =>
                {
                    var chaminfo = Chamfer3DHelper.GetChamferInfo(nomFace);
                    if (chaminfo != null)
                    {
                        return FaceType.Chamfer;
                    }

                    FilletFace filletFace;
                    if (Fillet3DHelper.GetFilletFace(nomFace, out filletFace))
                    {
                        return filletFace.IsFillet ? FaceType.Fillet : FaceType.Setback;
                    }
                    return FaceType.Other;
                });
        }

        /// <summary>
        /// Every change is applied to the master occurrence of each target, so it reaches every
        /// occurrence that shares that master.
        /// </summary>
        void SetFaceType(object value)
        {
            FaceType faceType = (FaceType)value;
            foreach (INominalFace nomFace in Targets)
            {
                INominalFace master = Occurrence.GetMaster(nomFace);
                NominalFaceDef nomFaceDef = master.Definition as NominalFaceDef;
                switch (faceType)
                {
                    case FaceType.Fillet:
                        {
                            // The parent is marked modified only when the reset reports that it
                            // changed something.
                            if (nomFaceDef != null && nomFaceDef.ResetUserDefinedNoneFilletInfoByUser(master.Context))
                            {
                                nomFaceDef.Parent.SetModified();
                            }
                        }
                        break;
                    case FaceType.Chamfer:
                        {
                            // ConvertToChamfer works over all Targets, not just the face of this
                            // iteration, and it is called again on each pass of the loop.
                            if (ConvertToChamfer(faceType))
                            {
                                break;
                            }
                        }
                        break;
                    // The fillet info is removed through the face definition when one exists.
                    // Otherwise the modeler face is marked as user-defined none. Chamfer info is
                    // removed from the parent part in both cases. Setback has no case, so choosing
                    // it changes nothing.
                    case FaceType.Other:
                        {
                            if (nomFaceDef != null)
                            {
                                nomFaceDef.RemoveFilletInfoByUser(master.Context);
                                nomFaceDef.Parent.SetModified();
                            }
                            else
                            {
                                master.ModelerFace.FilletInfo = FilletInfo.UserDefinedNone;
                            }

                            Chamfer3DHelper.RemoveChamferInfo(master.GetParent<IPart>(), master);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Returns the constant Varies text, because the variable-fillet radius row does not
        /// measure the faces.
        /// </summary>
        object GetRadiusVariableFillet()
        {
            return OblaLio.Properties.Resources.Varies;
        }

        /// <summary>
        /// Non-fillet faces contribute an empty string, and fillet faces contribute their radius
        /// formatted in the proxy's units.
        /// </summary>
        object GetRadius()
        {
            return GetCommonValueInLiveTargets(nomFace =>
            {
                FilletFace filletFace;
                if (!Fillet3DHelper.GetFilletFace(nomFace, out filletFace)) return string.Empty;
                return Length.Format(filletFace.Radius, this);
            });
        }

        /// <summary>
        /// Both the parse and the command run later through BeginInvoke, so Targets is read when
        /// the delegate runs. The absolute value is used, so "-2" gives a radius of 2.
        /// </summary>
        void SetRadius(object radius)
        {
            InvokeHelper.BeginInvoke((System.Windows.Forms.MethodInvoker)(() =>
            {
                double dRadius;
                if (Length.Parse((string)radius, this, out dRadius))
                {
                    session.ExecuteCommand(new ConstantFilletCommand(InteractionWindow.ActiveWindow, Math.Abs(dRadius), new CollectionConverter<INominalFace, IEvaluation>(Targets), false));
                }
            }));
        }

        /// <summary>
        /// Faces without a left setback show "0.0". The initial -1 is always replaced by the out
        /// argument.
        /// </summary>
        object GetLeftDistance()
        {
            return GetCommonValueInLiveTargets(nomFace =>
            {
                double distance1 = -1;
                if (Chamfer3DHelper.GetLeftSetback(nomFace, out distance1))
                {
                    return Length.Format(distance1, this);
                }

                return "0.0";
            });
        }

        /// <summary>
        /// When the right setback is zero, the left setback is tried. On success the out argument
        /// overwrites the value with the left setback, and on failure it is forced back to 0. For
        /// example, right 0 and left 5 shows 5.
        /// </summary>
        object GetRightDistance()
        {
            var commonValue = GetCommonValueInLiveTargets(nomFace =>
            {
                double distance2 = -1;
                if (Chamfer3DHelper.GetRightSetback(nomFace, out distance2))
                {
                    if (distance2 == 0 && !Chamfer3DHelper.GetLeftSetback(nomFace, out distance2)) distance2 = 0;
                    return Length.Format(distance2, this);
                }

                return "0.0";
            });

            // A non-empty shared value is replaced by the SameAsFirst label when the first chamfer
            // info found is symmetric. SetRightDistance and the valid-value lists recognise that
            // label.
            if (!string.IsNullOrEmpty(commonValue as string))
            {
                IChamferInfo info = FirstChamferInfo;
                if (info != null && info.IsSetbackSymmetric)
                {
                    return OblaLio.Properties.Resources.SameAsFirst;
                }
            }

            return commonValue;
        }

        /// <summary>
        /// Scans Targets in order and returns the first chamfer info found, or null. This makes the
        /// first chamfer face's symmetry decide the label and the setters for the whole selection.
        /// </summary>
        IChamferInfo FirstChamferInfo
        {
            get
            {
                IChamferInfo first = null;
                foreach (INominalFace face in Targets)
                {
                    first = Chamfer3DHelper.GetChamferInfo(face);
                    if (first != null) break;
                }

                return first;
            }
        }

        void SetDistance(object distance)
        {
            InvokeHelper.BeginInvoke((System.Windows.Forms.MethodInvoker)(() =>
            {
                double dDistance;
                if (Length.Parse((string)distance, this, out dDistance))
                {
                    session.ExecuteCommand(new ChamferCommand(InteractionWindow.ActiveWindow, Math.Abs(dDistance), EmptyCollection<INominalEdge>.Default, Targets, false));
                }
            }));
        }

        /// <summary>
        /// Parses at once but runs the command later. A symmetric chamfer copies the left value to
        /// the right, and otherwise the right stays 0. For example, "-4" on a symmetric chamfer
        /// becomes 4 and runs ChamferCommand(4, 4). A failed parse makes the deferred delegate do
        /// nothing.
        /// </summary>
        void SetLeftDistance(object distance)
        {
            bool succeed = false;
            double leftDist = 0.0;
            double rightDist = 0.0;
            // The assignment inside the condition records the parse result so the deferred
            // delegate can test it.
            if (succeed = Length.Parse((string)distance, this, out leftDist))
            {
                leftDist = Math.Abs(leftDist);
                IChamferInfo info = FirstChamferInfo;
                if (info != null && info.IsSetbackSymmetric)
                {
                    rightDist = leftDist;
                }
            }

            InvokeHelper.BeginInvoke((System.Windows.Forms.MethodInvoker)(() =>
            {
                if (succeed)
                {
                    session.ExecuteCommand(new ChamferCommand(InteractionWindow.ActiveWindow, leftDist, rightDist, Targets, false));
                }
            }));
        }

        /// <summary>
        /// The SameAsFirst label resolves to the first chamfer info's EffectiveLeftSetback. Any
        /// other text, or the label with no chamfer info, is parsed as a length. The command passes
        /// 0 for the left distance and the absolute right value.
        /// </summary>
        void SetRightDistance(object distance)
        {
            double rightDist = 0.0;
            bool succeed = false;
            string distStr = distance as string;
            if (!string.IsNullOrEmpty(distStr)
                && distStr.Equals(OblaLio.Properties.Resources.SameAsFirst)
                )
            {
                IChamferInfo info = FirstChamferInfo;
                if (info != null)
                {
                    rightDist = info.EffectiveLeftSetback;
                    succeed = true;
                }
            }

            if (!succeed)
            {
                succeed = Length.Parse((string)distance, this, out rightDist);
            }

            InvokeHelper.BeginInvoke((System.Windows.Forms.MethodInvoker)(() =>
            {
                if (succeed)
                {
                    session.ExecuteCommand(new ChamferCommand(InteractionWindow.ActiveWindow, 0, Math.Abs(rightDist), Targets, false));
                }
            }));
        }


        /// <summary>
        /// Returns true at once when the faces already have the target type, and false for fillets.
        /// The first pass checks every face and records its setbacks. A null, deleted or
        /// unrecognised face returns false before any setback is written, so a failure leaves all
        /// faces unchanged.
        /// </summary>
        bool ConvertToChamfer(FaceType targetFaceType)
        {
            var faceTypeO = GetFaceType();
            var originFaceType = (faceTypeO == null) ? FaceType.Other : (FaceType)faceTypeO;
            if (targetFaceType == originFaceType)
            {
                return true;
            }

            if (originFaceType == FaceType.Fillet)
            {
                return false;
            }

            int leftEdgeCnt = Targets.Count;
            double[] leftSetBackArray = new double[leftEdgeCnt];
            double[] rightSetBackArray = new double[leftEdgeCnt];
            INominalEdge[] leftEdgeArray = new INominalEdge[leftEdgeCnt];
            INominalEdge[] riteEdgeArray = new INominalEdge[leftEdgeCnt];
            int count = 0;

            foreach (INominalFace nomFace in Targets)
            {
                if (nomFace == null || nomFace.IsDeleted)
                {
                    return false;
                }

                Chamfer3DHelper.ChamferInformation chamferInfo = null;

                // The chamfer test uses the face's midpoint as its reference point.
                Point3D point = FaceGeometry.MidPoint(nomFace.ModelerFace);
                if (!Chamfer3DHelper.IsChamferFaceCheckByRefPoint(nomFace, point, true, out chamferInfo))
                {
                    return false;
                }

                leftEdgeArray[count] = chamferInfo.LeftEdge;
                riteEdgeArray[count] = chamferInfo.RightEdge;
                leftSetBackArray[count] = chamferInfo.LeftDist;
                rightSetBackArray[count] = chamferInfo.RightDist;
                count++;
            }

            // The counter is reset so that the second pass over Targets writes each face's
            // recorded setbacks at the same index in which they were stored.
            count = 0;
            foreach (INominalFace nomFace in Targets)
            {
                Chamfer3DHelper.SetLeftSetback(nomFace, leftSetBackArray[count]);
                Chamfer3DHelper.SetRightSetback(nomFace, rightSetBackArray[count]);
                count++;
            }

            return true;
        }

        /// <summary>
        /// Vee-die widths come from the legacy sheet-metal sub-proxy, which this class creates only
        /// on the legacy junction path.
        /// </summary>
        ICollection IStringValidValuesProvider<VeeDieWidthStringConverter>.ValidValues
        {
            get
            {
                return ((IStringValidValuesProvider<VeeDieWidthStringConverter>)sheetMetalSubProxy).ValidValues;
            }
        }

        /// <summary>
        /// Both extremes default to 0 when there is no window or curvature tool, and only the
        /// minimum is used. The units raised to the power -2 format the value as an inverse-square
        /// length.
        /// </summary>
        object GetMinCurvature()
        {
            double minCurvature = 0.0;
            double maxCurvature = 0.0;

            var interactionWindow = InteractionWindow.ActiveWindow;
            if (interactionWindow != null)
            {
                var curvatureTool = interactionWindow.ActiveTool as IAnalysisCurvatureTool;
                curvatureTool?.TryGetAbsMinMaxFaceCurvature(out minCurvature, out maxCurvature);
            }

            return Length.Format(minCurvature, Units.CreateLocalCopy().RaiseToPower(-2), false);
        }

        /// <summary>
        /// Same query as GetMinCurvature, returning the maximum instead. It defaults to 0 under the
        /// same conditions.
        /// </summary>
        object GetMaxCurvature()
        {
            double minCurvature = 0.0;
            double maxCurvature = 0.0;

            var interactionWindow = InteractionWindow.ActiveWindow;
            if (interactionWindow != null)
            {
                var curvatureTool = interactionWindow.ActiveTool as IAnalysisCurvatureTool;
                curvatureTool?.TryGetAbsMinMaxFaceCurvature(out minCurvature, out maxCurvature);
            }

            return Length.Format(maxCurvature, Units.CreateLocalCopy().RaiseToPower(-2), false);
        }

        /// <summary>
        /// Thread types fall back to an empty collection when the faces are not all on threads,
        /// while the string-valued thread providers below return null.
        /// </summary>
        ICollection<NominalThreadType> IValidValuesProvider<NominalThreadType>.ValidValues
        {
            get
            {
                if (threadProxy != null)
                    return ((IValidValuesProvider<NominalThreadType>)threadProxy).ValidValues;
                return EmptyCollection<NominalThreadType>.Default;
            }
        }

        ICollection IStringValidValuesProvider<NominalThreadStandardSizeStringConverter>.ValidValues
        {
            get
            {
                if (threadProxy != null)
                    return ((IStringValidValuesProvider<NominalThreadStandardSizeStringConverter>)threadProxy).ValidValues;
                return null;
            }
        }

        ICollection IStringValidValuesProvider<NominalThreadStandardTableStringConverter>.ValidValues
        {
            get
            {
                if (threadProxy != null)
                    return ((IStringValidValuesProvider<NominalThreadStandardTableStringConverter>)threadProxy).ValidValues;
                return null;
            }
        }

        /// <summary>
        /// As the only public ValidValues, this property implicitly implements the inner-diameter
        /// provider, the one listed interface that has no explicit implementation.
        /// </summary>
        public ICollection ValidValues
        {
            get
            {
                IStringValidValuesProvider<NominalThreadInnerDiameterStringConverter> proxy = threadProxy;
                if (proxy != null)
                    return proxy.ValidValues;
                return null;
            }
        }

        ICollection IStringValidValuesProvider<NominalThreadOuterDiameterStringConverter>.ValidValues
        {
            get
            {
                IStringValidValuesProvider<NominalThreadOuterDiameterStringConverter> proxy = threadProxy;
                if (proxy != null)
                    return proxy.ValidValues;
                return null;
            }
        }

        /// <summary>
        /// Offers the current right setback text as the only suggestion, unless that value is not a
        /// string or is the SameAsFirst label. For example, a right setback shown as "2 mm" gives
        /// the list {"2 mm"}.
        /// </summary>
        ICollection IStringValidValuesProvider<NominalChamferLeftDistanceStringConverter>.ValidValues
        {
            get
            {
                var results = new List<string>();

                var valRsho = GetRightDistance();
                if (valRsho is string && !valRsho.Equals(OblaLio.Properties.Resources.SameAsFirst))
                {
                    results.Add(valRsho as string);
                }

                return results;
            }
        }

        /// <summary>
        /// Offers the SameAsFirst label only when the right setback is a string that is not already
        /// that label. Otherwise the list is empty.
        /// </summary>
        ICollection IStringValidValuesProvider<NominalChamferRightDistanceStringConverter>.ValidValues
        {
            get
            {
                var results = new List<string>();

                var valRsho = GetRightDistance();
                if (valRsho is string && !valRsho.Equals(OblaLio.Properties.Resources.SameAsFirst))
                {
                    results.Add(OblaLio.Properties.Resources.SameAsFirst);
                }

                return results;
            }
        }

        /// <summary>
        /// Each face gives an empty string when its document is not a Document, when there is no
        /// model manager for it, or when no topology reference is found.
        /// </summary>
        object GetAnsysModelingReferenceId()
        {
            return GetCommonValueInLiveTargets(nomFace =>
            {
                var doc = nomFace.Context.Document as Document;
                if (doc != null)
                {
                    var modeler = AnsysSessionModelManager.Instance.GetDocModelManager(doc);
                    if (modeler != null)
                    {
                        var reference = modeler.QueryHelper.GetTopologyReferenceFromEvaluation(nomFace);
                        if (reference == null)
                            return String.Empty;
                        return reference.ReferenceId.ToString();
                    }
                }

                return String.Empty;
            });
        }

        /// <summary>
        /// Same lookup as the reference ID, returning the reference's part ID instead.
        /// </summary>
        object GetAnsysModelingPartId()
        {
            return GetCommonValueInLiveTargets(nomFace =>
            {
                var doc = nomFace.Context.Document as Document;
                if (doc != null)
                {
                    var modeler = AnsysSessionModelManager.Instance.GetDocModelManager(doc);
                    if (modeler != null)
                    {
                        var reference = modeler.QueryHelper.GetTopologyReferenceFromEvaluation(nomFace);
                        if (reference == null)
                            return String.Empty;
                        return reference.PartId.ToString();
                    }
                }

                return String.Empty;
            });
        }

        /// <summary>
        /// The topology ID is looked up from the reference through the query helper and converted
        /// to text.
        /// </summary>
        object GetAnsysModelingTopoId()
        {
            return GetCommonValueInLiveTargets(nomFace =>
            {
                var doc = nomFace.Context.Document as Document;
                if (doc != null)
                {
                    var modeler = AnsysSessionModelManager.Instance.GetDocModelManager(doc);
                    if (modeler != null)
                    {
                        var reference = modeler.QueryHelper.GetTopologyReferenceFromEvaluation(nomFace);
                        if (reference != null)
                            return Convert.ToString(modeler.QueryHelper.GetTopoIdFromTopologyReference(reference));
                    }
                }

                return String.Empty;
            });
        }

        /// <summary>
        /// Returns 0 while meshing is in progress or when no targets are live. Otherwise it gets
        /// statistics over all the live faces together and returns the element count, the first out
        /// value.
        /// </summary>
        object GetAnsysMeshElementsCount()
        {
            if (AmiMeshHelper.IsMeshingInProgress())
            {
                return 0;
            }

            var nomFacesList = WalkLiveTargets().ToList();
            if (!nomFacesList.Any())
                return 0;

            AmiMeshHelper.GetMeshStatisticsOnFace(nomFacesList, out int value, out _);

            return value;
        }

        /// <summary>
        /// Applies the same guards as the element count and returns the node count, the second out
        /// value.
        /// </summary>
        object GetAnsysMeshNodesCount()
        {
            if (AmiMeshHelper.IsMeshingInProgress())
            {
                return 0;
            }

            var nomFacesList = WalkLiveTargets().ToList();
            if (!nomFacesList.Any())
                return 0;

            AmiMeshHelper.GetMeshStatisticsOnFace(nomFacesList, out _, out int value);

            return value;
        }

        /// <summary>
        /// Precedence for each face: the face's surface colour material, then the face's override
        /// colour, then the parent body's surface colour material, then the body's appearance
        /// colour. The result is null when none of these gives a colour.
        /// </summary>
        object GetColor()
        {
            return GetCommonValueInLiveTargets(nomFace =>
            {
                IColorHelper colorHelper = null;
                ISurfaceColor surfaceColor;
                if (SurfaceColor.TryGetSurfaceColor(nomFace, out surfaceColor))
                {
                    colorHelper = new ColorHelper<IColorMaterial>(surfaceColor.ColorMaterial);
                }
                else
                {
                    var window = InteractionWindow.ActiveWindow;
                    IHasVisualOverride visualOverrides = window?.VisualOverrides;

                    var overrideColor = nomFace.GetOverrideColor(visualOverrides);
                    if (!overrideColor.HasValue)
                    {
                        if (SurfaceColor.TryGetSurfaceColor(nomFace.Parent, out surfaceColor))
                        {
                            colorHelper = new ColorHelper<IColorMaterial>(surfaceColor.ColorMaterial);
                        }
                        else
                        {
                            overrideColor = AppearanceHelper.GetColor(nomFace.Parent, visualOverrides);
                        }
                    }

                    if (overrideColor.HasValue)
                    {
                        colorHelper = new ColorHelper<SimpleColor>(new SimpleColor(overrideColor.Value));
                    }
                }

                return colorHelper;
            });
        }


        /// <summary>
        /// Starts at ByLayer, switches to ByBody when the layer and body colours differ, and to
        /// ByColor when the face and body colours differ. ByStyle is appended for non-shaded fill.
        /// For example, layer red, body blue, face blue and wireframe fill give ByBody, ByStyle.
        /// </summary>
        object GetStyle()
        {
            return GetCommonValueInLiveTargets(nomFace =>
            {
                var nominalBody = nomFace.Parent;
                var window = InteractionWindow.ActiveWindow;
                IHasVisualOverride visualOverrides = window?.VisualOverrides;

                var faceColor = GraphicsHelper.GetFaceColor(nomFace, visualOverrides);
                var bodyColor = AppearanceHelper.GetColor(nominalBody, visualOverrides);
                var layerColor = nominalBody.Layer.Color;
                var style = AppearanceHelper.GetFillStyle(nominalBody);

                var str = OblaLio.Properties.Resources.ByLayer;
                // Compares ARGB values, so a difference in alpha alone also counts as a different
                // colour.
                if (layerColor.ToArgb() != bodyColor.ToArgb())
                    str = OblaLio.Properties.Resources.ByBody;

                if (faceColor.ToArgb() != bodyColor.ToArgb())
                    str = OblaLio.Properties.Resources.ByColor;

                if (style != FillStyle.Shaded)
                    str += ", " + OblaLio.Properties.Resources.ByStyle;

                return str;
            });
        }
        /// <summary>
        /// Group names come from the resources when the type is first initialised. They are static
        /// and not readonly, so any code can reassign them.
        /// </summary>
        public static string FaceTypeGroup = OblaLio.Properties.Resources.FaceType;
        public static string AppearanceGroup = OblaLio.Properties.Resources.AppearanceGroup;
        public static string AnalysisGroup = OblaLio.Properties.Resources.Analysis;
        public static string MidSurfaceGroup = OblaLio.Properties.Resources.MidsurfaceGroup;
        public static string ThinGroup = OblaLio.Properties.Resources.ThinGroup;
        public static string FaceCurvatureMaxGroup = OblaLio.Properties.Resources.FaceCurvatureMax;
        public static string EdgeDihedralMinGroup = OblaLio.Properties.Resources.EdgeDihedralMin;
        public static string IcePakGroup = OblaLio.Properties.Resources.IcepakGroup;
        public static string CrossHatchGroup = OblaLio.Properties.Resources.CrossHatchingGroup;
        public static string MiscGroup = OblaLio.Properties.Resources.MiscGroup;
        /// <summary>
        /// Used as the internal names of the face-type rows. The literal "Round" used in the fillet
        /// branch of the constructor has the same value as RoundJournalName.
        /// </summary>
        public static string ChamferJournalName = "Chamfer";
        public static string RoundJournalName = "Round";

        /// <summary>
        /// The offset, baseline, radius and chamfer commands run on this session. The midsurface
        /// commands use Session.Current.
        /// </summary>
        readonly ISession session;

        /// <summary>
        /// Null unless the legacy junction path was taken in the constructor.
        /// </summary>
        private readonly LegacySheetMetalJunctionSubProxy<INominalFace> sheetMetalSubProxy;
        /// <summary>
        /// Null unless every face's parent is a thread. The thread valid-value members check for
        /// that null.
        /// </summary>
        private readonly NominalThreadPropertiesProxy threadProxy;

        private readonly AnalysisMeshFaceControlSubProxy<INominalFace> meshControlSubProxy;

        /// <summary>
        /// Together with faceCheckResult, caches the fault text on the first read. Nothing in this
        /// class clears the flag, so a refreshed copy is needed to check the faces again.
        /// </summary>
        private bool faceChecked;
        private object faceCheckResult;

        /// <summary>
        /// Caches the raw area value, or null, on the first read. Nothing in this class clears it,
        /// so later reads only reformat the cached value.
        /// </summary>
        private bool areaValid;
        private object area;
    }

}
