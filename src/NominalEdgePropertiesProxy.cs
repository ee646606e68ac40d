/*
 * Builds the property-grid entries for a selection of one or more nominal edges. The constructor
 * assembles the list from optional parts: a legacy sheet-metal junction sub-proxy, an analysis
 * mesh-control sub-proxy, dihedral readouts while a dihedral analysis tool is active, length and
 * midpoint in the Disco application, and a nominal thread proxy's properties when every edge
 * belongs to a thread. Most getters pass a per-edge selector to GetCommonValueInLiveTargets. The
 * valid-values interface members forward to the sheet-metal or thread sub-proxy fields, so they
 * depend on which sub-proxies the constructor created.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using OblaLio.MelmedexModelingInterfaces;
using OblaLio.MelmedexModelingInterfaces.ComponentReferences;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// The valid-values interfaces let converters for die width and thread fields ask this proxy
    /// for choices; each implementation near the fields forwards to a sub-proxy.
    /// </summary>
    public class NominalEdgePropertiesProxy
        : MultiObjectProxy<INominalEdge>,
          IStringValidValuesProvider<VeeDieWidthStringConverter>,
          IValidValuesProvider<NominalThreadType>,
          IStringValidValuesProvider<NominalThreadStandardSizeStringConverter>,
          IStringValidValuesProvider<NominalThreadStandardTableStringConverter>,
          IStringValidValuesProvider<NominalThreadInnerDiameterStringConverter>,
          IStringValidValuesProvider<NominalThreadOuterDiameterStringConverter>
    {
        /// <summary>
        /// Properties are added in a fixed order: dihedral and Disco entries first, then Sort, then
        /// the thread proxy's entries, which are appended after the sort.
        /// </summary>
        public NominalEdgePropertiesProxy(ISession session, ICollection<INominalEdge> nomEdges, bool modifiesDocument)
            : base(nomEdges, modifiesDocument, true, false)
        {
            // The session is kept so CreateRefreshedCopy can build a replacement proxy and
            // SetRadius can run its command.
            this.session = session;

            // The junction sub-proxy is created only when new sheet metal is off and the helper,
            // given the edges wrapped as evaluations, asks to show junction properties; otherwise
            // sheetMetalSubProxy stays null.
            if (
                !(LegacyHelper.NewSheetMetal)
                && SheetMetalPropertiesHelper.ShowSheetMetalJunctionProperties(
                    new CollectionConverter<INominalEdge, IEvaluation>(nomEdges)
                )
            )
            {
                sheetMetalSubProxy = new LegacySheetMetalJunctionSubProxy<INominalEdge>(
                    this,
                    this.session,
                    nomEdges,
                    modifiesDocument
                );
            }
            // Edges with no mesh control give null and are dropped, so the list holds controls
            // only for edges that have one.
            var meshControlSubProxies = nomEdges
                .Select(nomEdge => AnalysisMeshEdgeControl.GetControl(nomEdge))
                .Where(meshControl => meshControl != null)
                .ToList();

            // The mesh-control sub-proxy is created only if at least one selected edge has a
            // control.
            if (meshControlSubProxies.Any())
                meshControlSubProxy = new AnalysisMeshEdgeControlSubProxy<INominalEdge>(
                    this,
                    meshControlSubProxies,
                    modifiesDocument
                );

            var window = InteractionWindow.ActiveWindow;
            // The dihedral entries are added only if the dihedral tool is active when the proxy is
            // built; their getters check the tool again on each read.
            if (window?.ActiveTool is IAnalysisDihedralTool)
            {
                var minDihedral = new PropertyData(
                    "Edge minimum dihedral angle",
                    Resources.EdgeDihedralMin,
                    typeof(string),
                    Resources.Analysis,
                    Resources.EmptyHelp,
                    null,
                    null,
                    GetMinDihedral,
                    null,
                    ""
                );
                var maxDihedral = new PropertyData(
                    "Edge maximum dihedral angle",
                    Resources.EdgeDihedralMax,
                    typeof(string),
                    Resources.Analysis,
                    Resources.EmptyHelp,
                    null,
                    null,
                    GetMaxDihedral,
                    null,
                    ""
                );

                Properties.Add(minDihedral);
                Properties.Add(maxDihedral);
            }

            if (ApplicationHelper.Instance.IsDisco)
            {
                // GetLength is called now and also passed as a delegate, so the length is computed
                // at construction and can be read again later.
                Properties.Add(
                    new PropertyData(
                        "Edge Length",
                        Resources.DiscoEdgeLength,
                        typeof(double),
                        Resources.DiscoPropertiesGroup,
                        Resources.EmptyHelp,
                        GetLength(),
                        null,
                        GetLength
                    )
                );

                Properties.Add(
                    new PropertyData(
                        "Midpoint",
                        Resources.DiscoMidpoint,
                        typeof(Point3D),
                        Resources.DiscoPropertiesGroup,
                        Resources.EmptyHelp,
                        GetMidPoint(),
                        null,
                        GetMidPoint
                    )
                );
            }

            // A nominal edge may be the shoulder of a nominal thread (techically, it could be a shoulder for thread
            // things other than a nominal thread (e.g., a blend, chamfer, or offset)). This property proxy should
            // display information about the nominal thread, if possible. It should do this when *all* of the targets
            // of this proxy are edges of a nominal thread.
            bool areAllTargetEdgesOnThread = true;

            // The loop stops at the first edge whose parent is not a thread; an empty edge
            // collection leaves the flag true.
            foreach (INominalEdge edge in nomEdges)
            {
                if (!(edge.Parent is INominalThread))
                {
                    areAllTargetEdgesOnThread = false;

                    break;
                }
            }

            // Sort runs before the thread entries are appended, so they are not part of this call.
            Sort();
            if (areAllTargetEdgesOnThread)
            {
                // Every edge passed the thread check, so the as-cast gives each edge's parent
                // thread.
                nominalThreadPropertiesProxy = new NominalThreadPropertiesProxy(
                    CollectionHelper.ConvertAll(nomEdges, edge => edge.Parent as INominalThread),
                    modifiesDocument,
                    false
                );

                // The thread proxy's entries are copied into this proxy's list, so they show
                // alongside the edge entries.
                foreach (PropertyData propData in nominalThreadPropertiesProxy.Properties)
                {
                    Properties.Add(propData);
                }
            }
        }

        /// <summary>
        /// Builds a new proxy from the targets that are still live, re-running every constructor
        /// decision (active tool, sheet metal, threads) against the current state.
        /// </summary>
        public override IMultiPropertyProxy CreateRefreshedCopy()
        {
            ICollection<INominalEdge> liveTargets = GetLiveTargets();

            // When no live targets remain there is nothing to show, so null is returned and the
            // caller must handle it.
            if (liveTargets.Count == 0)
                return null;
            return new NominalEdgePropertiesProxy(session, liveTargets, ModifiesDocument);
        }

        /// <summary>
        /// Returns false when there is no active window or the document has no units; otherwise it
        /// reports whether the length scale is extreme.
        /// </summary>
        private bool IsExtremeUnits()
        {
            var window = InteractionWindow.ActiveWindow;
            if (window == null)
                return false;
            var units = DocumentUnitHelper.GetDocumentUnits(window.EvalContext);
            return (units != null) && units.Units.IsLengthScaleExtreme;
        }

        protected override void AddDebugProperties()
        {
            // The base debug entries are added first, so this proxy's entries follow them.
            base.AddDebugProperties();

            Properties.Add(
                new PropertyData(
                    "Edge Length",
                    DebugResources.Length,
                    typeof(double),
                    DebugResources.DebugGroup,
                    Resources.EmptyHelp,
                    GetLength(),
                    null,
                    GetLength
                )
            );
            // The raw modeler length is shown only in Disco with an extreme length scale, where
            // GetLength's formatted value may differ from the unformatted number.
            if (RuntimeHelper.IsDisco && IsExtremeUnits())
            {
                Properties.Add(
                    new PropertyData(
                        "Edge Length - Modeler",
                        "Edge Length (modeler)",
                        typeof(double),
                        DebugResources.DebugGroup,
                        Resources.EmptyHelp,
                        GetRawModelerLength(),
                        null,
                        GetRawModelerLength
                    )
                );
            }
            Properties.Add(
                new PropertyData(
                    "Modeler Edge",
                    DebugResources.ModelerEdge,
                    typeof(string),
                    DebugResources.DebugGroup,
                    Resources.EmptyHelp,
                    GetModelerEdgeId(),
                    null,
                    GetModelerEdgeId
                )
            );
            Properties.Add(
                new PropertyData(
                    "Direction",
                    DebugResources.Direction,
                    typeof(string),
                    DebugResources.DebugGroup,
                    Resources.EmptyHelp,
                    GetEdgeDirection(),
                    null,
                    GetEdgeDirection
                )
            );
            Properties.Add(
                new PropertyData(
                    "Start Point",
                    DebugResources.StartPoint,
                    typeof(Point3D),
                    DebugResources.DebugGroup,
                    DebugResources.StartPointHelp,
                    GetStartPoint(),
                    null,
                    GetStartPoint
                )
            );
            Properties.Add(
                new PropertyData(
                    "End Point",
                    DebugResources.EndPoint,
                    typeof(Point3D),
                    DebugResources.DebugGroup,
                    DebugResources.EndPointHelp,
                    GetEndPoint(),
                    null,
                    GetEndPoint
                )
            );
            Properties.Add(
                new PropertyData(
                    "Type",
                    DebugResources.Type,
                    typeof(EdgeType),
                    DebugResources.DebugGroup,
                    Resources.EmptyHelp,
                    GetEdgeType(),
                    null,
                    GetEdgeType
                )
            );
            Properties.Add(
                new PropertyData(
                    "Number of Fins",
                    DebugResources.FinCount,
                    typeof(int),
                    DebugResources.DebugGroup,
                    Resources.EmptyHelp,
                    GetFinCount(),
                    null,
                    GetFinCount
                )
            );
            Properties.Add(
                new PropertyData(
                    "Reversed",
                    DebugResources.IsReversed,
                    typeof(bool),
                    DebugResources.DebugGroup,
                    Resources.EmptyHelp,
                    null,
                    typeof(BooleanConverter),
                    GetIsReversed(),
                    null,
                    GetIsReversed,
                    null
                )
            );
            Properties.Add(
                new PropertyData(
                    "Faults",
                    DebugResources.Faults,
                    typeof(string),
                    DebugResources.DebugGroup,
                    Resources.EmptyHelp,
                    GetFaults(),
                    null,
                    GetFaults
                )
            );

            var precisionProperty = new PropertyData(
                "Precision",
                DebugResources.Precision,
                typeof(string),
                DebugResources.DebugGroup,
                Resources.EmptyHelp,
                GetPrecision(),
                null,
                GetPrecision
            );
            // The read-only attribute is attached before the property is added to the list.
            DynamicPropertyList.AddPropertyAttribute(precisionProperty, new ReadOnlyAttribute(true));
            Properties.Add(precisionProperty);

            var hasPrecisionProperty = new PropertyData(
                "Has Precision",
                DebugResources.HasPrecision,
                typeof(bool),
                DebugResources.DebugGroup,
                Resources.EmptyHelp,
                null,
                typeof(BooleanConverter),
                GetHasPrecision(),
                null,
                GetHasPrecision,
                null
            );
            DynamicPropertyList.AddPropertyAttribute(hasPrecisionProperty, new ReadOnlyAttribute(true));
            Properties.Add(hasPrecisionProperty);

            Properties.Add(
                new PropertyData(
                    "Is Smooth",
                    DebugResources.IsSmooth,
                    typeof(bool),
                    DebugResources.DebugGroup,
                    Resources.EmptyHelp,
                    GetIsSmooth(),
                    null,
                    GetIsSmooth
                )
            );

            // Melmedex IDs are shown when either the modeling or the meshing integration is
            // enabled. See IsModelingEnabled.
            if (IsModelingEnabled())
            {
                Properties.Add(
                    new PropertyData(
                        "Melmedex Reference ID",
                        "Melmedex Reference ID",
                        typeof(int),
                        DebugResources.DebugGroup,
                        Resources.EmptyHelp,
                        GetMelmedexModelingReferenceId(),
                        null,
                        GetMelmedexModelingReferenceId
                    )
                );
                Properties.Add(
                    new PropertyData(
                        "Melmedex Part ID",
                        "Melmedex Part ID",
                        typeof(int),
                        DebugResources.DebugGroup,
                        Resources.EmptyHelp,
                        GetMelmedexModelingPartId(),
                        null,
                        GetMelmedexModelingPartId
                    )
                );
                Properties.Add(
                    new PropertyData(
                        "Melmedex TOPO ID",
                        "Melmedex TOPO ID",
                        typeof(int),
                        DebugResources.DebugGroup,
                        Resources.EmptyHelp,
                        GetMelmedexModelingTopoId(),
                        null,
                        GetMelmedexModelingTopoId
                    )
                );
            }

            // Mesh element and node counts are shown only with the meshing integration enabled.
            if (IncubatorOptions.MelmedexMeshingIntegration)
            {
                Properties.Add(
                    new PropertyData(
                        "Number of Elements",
                        "Number of Elements",
                        typeof(int),
                        DebugResources.DebugGroup,
                        Resources.EmptyHelp,
                        GetMelmedexMeshElementsCount(),
                        null,
                        GetMelmedexMeshElementsCount
                    )
                );
                Properties.Add(
                    new PropertyData(
                        "Number of Nodes",
                        "Number of Nodes",
                        typeof(int),
                        DebugResources.DebugGroup,
                        Resources.EmptyHelp,
                        GetMelmedexMeshNodesCount(),
                        null,
                        GetMelmedexMeshNodesCount
                    )
                );
            }
        }

        private object GetMidPoint()
        {
            // The midpoint is formatted as a string using the proxy's document units rather than
            // returned as a point.
            return GetCommonValueInLiveTargets(edge =>
            {
                var point = edge.ModelerEdge.MidPoint;
                return Point3DFormat.FormatPoint3DOrDirection(point.X, point.Y, point.Z, Units);
            });
        }

        /// <summary>
        /// Either integration flag alone turns the Melmedex ID entries on.
        /// </summary>
        private bool IsModelingEnabled()
        {
            var amimodeIntegration = IncubatorOptions.MelmedexModelingIntegration;
            var reviewProviderActive = IncubatorOptions.MelmedexMeshingIntegration;
            return amimodeIntegration || reviewProviderActive;
        }

        private object GetIsReversed()
        {
            return GetCommonValueInLiveTargets(edge => edge.ModelerEdge.IsReversed);
        }

        private object GetPrecision()
        {
            return GetCommonValueInLiveTargets(edge => edge.ModelerEdge.Precision);
        }

        /// <summary>
        /// Any exception from HasPrecision becomes null for that edge, so one failing edge does not
        /// stop the property from being read.
        /// </summary>
        private object GetHasPrecision()
        {
            return GetCommonValueInLiveTargets(edge =>
            {
                try
                {
                    return edge.ModelerEdge.HasPrecision;
                }
                catch (Exception)
                {
                    return null;
                }
            });
        }

        private object GetFaults()
        {
            // The fault check's out value is discarded; only its return value is shown.
            return GetCommonValueInLiveTargets(edge => edge.ModelerEdge.CheckFaults(out _));
        }

        private object GetLength()
        {
            // In Disco the length is returned as a string formatted with a local copy of the
            // units; otherwise it is the raw number, so the value's type depends on the
            // application.
            return GetCommonValueInLiveTargets(edge =>
            {
                var length = edge.ModelerEdge.Length;
                if (ApplicationHelper.Instance.IsDisco)
                {
                    double? displayLength = length;
                    if (displayLength != null)
                        return Length.Format(
                            displayLength.Value,
                            Units.CreateLocalCopy(),
                            true,
                            Length.FormatOptions.Default
                        );
                }
                return length;
            });
        }

        private object GetRawModelerLength()
        {
            return GetCommonValueInLiveTargets(edge => edge.ModelerEdge.Length.ToString());
        }

        private object GetModelerEdgeId()
        {
            return GetCommonValueInLiveTargets(edge => edge.ModelerEdge);
        }

        /// <summary>
        /// The selector asks each edge for its curve as a line; a null common value and a non-line
        /// value both give an empty string.
        /// </summary>
        private object GetEdgeDirection()
        {
            var result = GetCommonValueInLiveTargets(edge => edge.TrimmedCurve.GetCurve<ILine>());

            if (result == null)
                return string.Empty;
            // For a straight edge, the line's direction vector is shown as text.
            if (result is ILine line)
                return line.Direction.ToString();
            return string.Empty;
        }

        private object GetStartPoint()
        {
            return GetCommonValueInLiveTargets(edge => edge.TrimmedCurve.StartPoint);
        }

        private object GetEndPoint()
        {
            return GetCommonValueInLiveTargets(edge => edge.TrimmedCurve.EndPoint);
        }

        private object GetEdgeType()
        {
            return GetCommonValueInLiveTargets(edge => edge.ModelerEdge.Type);
        }

        private object GetFinCount()
        {
            return GetCommonValueInLiveTargets(edge => edge.ModelerEdge.Fins.Count);
        }

        private object GetIsSmooth()
        {
            return GetCommonValueInLiveTargets(edge => edge.ModelerEdge.IsSmooth);
        }

        /// <summary>
        /// Both extremes come from one tool call and this getter keeps only the minimum. With no
        /// window or no dihedral tool both stay 0.0, so the text reads 0°.
        /// </summary>
        private object GetMinDihedral()
        {
            var minDihedral = 0.0;
            var maxDihedral = 0.0;

            var window = InteractionWindow.ActiveWindow;
            if (window != null)
            {
                if (window.ActiveTool is IAnalysisDihedralTool dihedralTool)
                    dihedralTool.TryGetMinMaxDihedral(window.ActiveView, out minDihedral, out maxDihedral);
            }

            // The R format gives the round-trip text of the degree value before the degree sign is
            // appended.
            return $"{AngleHelper.ToDegrees(minDihedral):R}°";
        }

        /// <summary>
        /// Mirrors GetMinDihedral but keeps the maximum; the same 0.0 default applies when the tool
        /// is gone.
        /// </summary>
        private object GetMaxDihedral()
        {
            var minDihedral = 0.0;
            var maxDihedral = 0.0;

            var window = InteractionWindow.ActiveWindow;
            if (window != null)
            {
                if (window.ActiveTool is IAnalysisDihedralTool dihedralTool)
                    dihedralTool.TryGetMinMaxDihedral(window.ActiveView, out minDihedral, out maxDihedral);
            }

            return $"{AngleHelper.ToDegrees(maxDihedral):R}°";
        }

        /// <summary>
        /// Each Melmedex ID getter returns an empty string for an edge when its document is not a
        /// Document, the document has no model manager, or no topology reference is found.
        /// </summary>
        private object GetMelmedexModelingReferenceId()
        {
            return GetCommonValueInLiveTargets(nomEdge =>
            {
                if (nomEdge.Context.Document is Document doc)
                {
                    var modelManager = MelmedexSessionModelManager.Instance.GetDocModelManager(doc);
                    if (modelManager != null)
                    {
                        var topoRef = modelManager.QueryHelper.GetTopologyReferenceFromEvaluation(nomEdge);
                        if (topoRef == null)
                            return string.Empty;
                        // The reference's own ID is shown as text.
                        return topoRef.ReferenceId.ToString();
                    }
                }

                return string.Empty;
            });
        }

        private object GetMelmedexModelingPartId()
        {
            return GetCommonValueInLiveTargets(nomEdge =>
            {
                if (nomEdge.Context.Document is Document doc)
                {
                    var modelManager = MelmedexSessionModelManager.Instance.GetDocModelManager(doc);
                    if (modelManager != null)
                    {
                        var topoRef = modelManager.QueryHelper.GetTopologyReferenceFromEvaluation(nomEdge);
                        if (topoRef == null)
                            return string.Empty;
                        // The part ID is read from the same topology reference that the
                        // reference-ID getter uses.
                        return topoRef.PartId.ToString();
                    }
                }

                return string.Empty;
            });
        }

        private object GetMelmedexModelingTopoId()
        {
            return GetCommonValueInLiveTargets(nomEdge =>
            {
                if (nomEdge.Context.Document is Document doc)
                {
                    var modelManager = MelmedexSessionModelManager.Instance.GetDocModelManager(doc);
                    if (modelManager != null)
                    {
                        var topoRef = modelManager.QueryHelper.GetTopologyReferenceFromEvaluation(nomEdge);
                        if (topoRef != null)
                        {
                            // The topology ID is not stored on the reference, so the query helper
                            // resolves it from the reference.
                            return Convert.ToString(modelManager.QueryHelper.GetTopoIdFromTopologyReference(topoRef));
                        }
                    }
                }

                return string.Empty;
            });
        }

        /// <summary>
        /// While meshing is running the count is 0 and no statistics are queried.
        /// </summary>
        private object GetMelmedexMeshElementsCount()
        {
            if (AmiMeshHelper.IsMeshingInProgress())
                return 0;
            // Statistics are taken across all live targets together; the node count is discarded
            // here.
            AmiMeshHelper.GetMeshStatisticsOnEdge(WalkLiveTargets().ToList(), out int nElems, out int _);
            return nElems;
        }

        private object GetMelmedexMeshNodesCount()
        {
            if (AmiMeshHelper.IsMeshingInProgress())
                return 0;
            // Uses the same combined query as the element count, keeping only the node count.
            AmiMeshHelper.GetMeshStatisticsOnEdge(WalkLiveTargets().ToList(), out int _, out int nNodes);
            return nNodes;
        }

        /// <summary>
        /// Reads the blend radius from the owning part's edge treatment table for each master edge.
        /// A null or deleted edge, or one without a treatment, gives the string 0.0.
        /// </summary>
        private object GetRadius()
        {
            return PropertiesHelper.GetCommonValue(
                WalkLiveTargetMasters(),
                nomEdge =>
                {
                    if (nomEdge == null || nomEdge.IsDeleted)
                        return "0.0";
                    if (!(nomEdge.GetParent<IPart>().EdgeTreatmentTable.TryGetValue(nomEdge, out var treatment)))
                        return "0.0";
                    // The radius is formatted using this proxy as the length format context.
                    return Length.Format(treatment.BlendRadius, this);
                }
            );
        }

        /// <summary>
        /// Parsing and the edit are deferred through BeginInvoke. If the text does not parse as a
        /// length, no command runs.
        /// </summary>
        private void SetRadius(object radius)
        {
            InvokeHelper.BeginInvoke(
                new Task(delegate()
                {
                    if (Length.Parse((string)radius, this, out var result))
                    {
                        // Negative input is made positive, so -2 sets a radius of 2.
                        result = Math.Abs(result);

                        // All edges are changed within one command, with each edge handled in
                        // turn.
                        session.ExecuteCommand(
                            "Set Edge Treatment",
                            new Task(delegate()
                            {
                                foreach (var edge in TargetMasters)
                                {
                                    var part = edge.GetParent<IPart>();
                                    // An edge without a treatment gets a new one from its part
                                    // before the radius is set.
                                    if (!part.EdgeTreatmentTable.TryGetValue(edge, out var treatment))
                                    {
                                        treatment = EdgeTreatment.Create(part, edge);
                                    }
                                    treatment.BlendRadius = result;
                                    // The edge's parent is marked modified after the radius
                                    // changes.
                                    edge.Parent.SetModified();
                                }
                            })
                        );
                    }
                })
            );
        }

        /// <summary>
        /// Die width choices come only from the legacy sheet-metal sub-proxy.
        /// </summary>
        ICollection IStringValidValuesProvider<VeeDieWidthStringConverter>.ValidValues =>
            ((IStringValidValuesProvider<VeeDieWidthStringConverter>)sheetMetalSubProxy).ValidValues;

        // Thread property validation
        ICollection<NominalThreadType> IValidValuesProvider<NominalThreadType>.ValidValues =>
            ((IValidValuesProvider<NominalThreadType>)nominalThreadPropertiesProxy)?.ValidValues
            ?? EmptyCollection<NominalThreadType>.Default;

        /// <summary>
        /// The thread lookups below use a null-conditional access, so they give null when no thread
        /// proxy exists; only the thread type lookup substitutes an empty collection.
        /// </summary>
        ICollection IStringValidValuesProvider<NominalThreadStandardSizeStringConverter>
            .ValidValues => ((IStringValidValuesProvider<NominalThreadStandardSizeStringConverter>)nominalThreadPropertiesProxy)?.ValidValues;

        ICollection IStringValidValuesProvider<NominalThreadStandardTableStringConverter>
            .ValidValues => ((IStringValidValuesProvider<NominalThreadStandardTableStringConverter>)nominalThreadPropertiesProxy)?.ValidValues;

        /// <summary>
        /// Inner diameter choices are forwarded to the thread proxy in the same way as the other
        /// thread fields.
        /// </summary>
        public ICollection ValidValues => ((IStringValidValuesProvider<NominalThreadInnerDiameterStringConverter>)nominalThreadPropertiesProxy)?.ValidValues;

        ICollection IStringValidValuesProvider<NominalThreadOuterDiameterStringConverter>
            .ValidValues => ((IStringValidValuesProvider<NominalThreadOuterDiameterStringConverter>)nominalThreadPropertiesProxy)?.ValidValues;

        private readonly ISession session;
        /// <summary>
        /// This field is null unless the constructor decided to show legacy sheet-metal junction
        /// properties.
        /// </summary>
        private readonly LegacySheetMetalJunctionSubProxy<INominalEdge> sheetMetalSubProxy;
        /// <summary>
        /// This field is null unless every selected edge belongs to a nominal thread.
        /// </summary>
        private readonly NominalThreadPropertiesProxy nominalThreadPropertiesProxy;

        /// <summary>
        /// This field is set only when at least one edge has an analysis mesh control.
        /// </summary>
        private readonly AnalysisMeshEdgeControlSubProxy<INominalEdge> meshControlSubProxy;
    }
}
