/*
 * Presents mesh bodies in the property grid: color, style and triangle count rows that can only be
 * read, and an editable material row. The material members implement IMaterialPropertiesProxy by
 * forwarding the live target masters to MaterialPropertiesHelper, which does the actual reading
 * and writing of material data. Color and style are derived per mesh from its surface color, layer
 * color, fill style and the active window's visual overrides. CreateRefreshedCopy returns null
 * when no mesh is live.
 */
using System.Collections.Generic;
using OblaLio.Numeric;
using OblaLio.UserInterface;
using Resources = OblaLio.Properties.Resources;
using DebugResources = OblaLio.Properties.DebugResources;

namespace OblaLio
{
	public class MeshBodyPropertiesProxy : MultiObjectProxy<IMesh>, IMaterialPropertiesProxy
	{
		public MeshBodyPropertiesProxy(ICollection<IMesh> meshBodies, bool modifiesDocument)
			: base(meshBodies, modifiesDocument, true, false)
		{
            // Color and Style pass null as the setter, so they are display-only here.
            Properties.Add(new PropertyData("Color", Resources.Color, typeof(ColorHelper<IColor>), Resources.AppearanceGroup, Resources.EmptyHelp,
                GetColor(), null, GetColor, null, Resources.ChangeColor));

            Properties.Add(new PropertyData("Style", Resources.Style, typeof(string), Resources.AppearanceGroup, Resources.EmptyHelp,
                GetStyle(), null, GetStyle, null, Resources.ChangeColor));
            
            PropertyData materialPropertyData = new PropertyData("Material Name", Resources.MaterialName, typeof(MaterialProxy), Resources.MaterialGroup, Resources.EmptyHelp,
                null, typeof(ComplexMaterialConverter),
                GetMaterialProps(), SetMaterialProps, GetMaterialProps, null, false, Resources.ChangeMaterialProperties);
            
            materialPropertyData.ToggleExpand = true;
            
            Properties.Add(materialPropertyData);

            // The triangle count sits in the debug group with a literal label, no setter and an
            // empty undo label.
            Properties.Add(new PropertyData("Number Of Triangles", "Number of Triangles", typeof(int), DebugResources.DebugGroup, Resources.EmptyHelp,
				null, typeof(int), GetNumberOfFacets(), null, GetNumberOfFacets, null, false, ""));

            Sort();
		}
		
		public override IMultiPropertyProxy CreateRefreshedCopy()
		{
			ICollection<IMesh> localMeshes = GetLiveTargets();
			if (localMeshes.Count == 0)
			{
				return null;
			}

			return new MeshBodyPropertiesProxy(localMeshes, ModifiesDocument);
		}

		/// <summary>
		/// Adds nothing beyond the base debug properties.
		/// </summary>
		protected override void AddDebugProperties()
		{
			base.AddDebugProperties();
		}

		#region IMaterialPropertiesProxy Members

		public object GetMaterialProps()
		{
			return MaterialPropertiesHelper.GetMaterialProps(WalkLiveTargetMasters());
		}
		
		public object GetMaterialDensity()
		{
			return MaterialPropertiesHelper.GetMaterialDensity(WalkLiveTargetMasters());
		}

		public object GetMaterial()
		{
			return MaterialPropertiesHelper.GetMaterial(WalkLiveTargetMasters());
		}

		public object GetAnyMaterial()
		{
			return MaterialPropertiesHelper.GetAnyMaterial(WalkLiveTargetMasters());
		}

		/// <summary>
		/// Hands the edited material value straight to the helper together with the live target
		/// masters.
		/// </summary>
		public void SetMaterialProps(object complicated)
		{
			MaterialPropertiesHelper.SetMaterialProps(complicated, WalkLiveTargetMasters());
		}

		public object GetNumberOfFacets()
		{
			return GetCommonValueInLiveTargets(mesh =>
			{
				int triangleCount;
				
				// When the graphics scene cannot report a facet count for this mesh, the row shows
				// 0 rather than failing.
				if (!UserInterface.Session.GraphicsSceneContext.TryGetMeshFacetCountForSelectionValidation(mesh, out triangleCount))
				{
					triangleCount = 0;
				}
				
				return triangleCount;
			});
		}

		/// <summary>
		/// The foreach casts each live target master to IHasMaterial, and items are produced lazily
		/// as the caller enumerates.
		/// </summary>
		public IEnumerable<IHasMaterial> MaterialTargets
		{
			get
			{
				foreach (IHasMaterial target in WalkLiveTargetMasters())
					yield return target;
			}
		}

		public IUnits ProxyUnits
		{
			get { return CurrentUnits; }
		}
		#endregion

        private object GetColor()
        {
            return GetCommonValueInLiveTargets(delegate(IMesh mesh)
            {
                IColorHelper colorHelper;
                ISurfaceColor surfaceColor;

                // A mesh with a surface color shows its color material; otherwise the effective
                // display color is wrapped as a simple color, using the active window's visual
                // overrides when a window is active and null when none is.
                if (SurfaceColor.TryGetSurfaceColor(mesh, out surfaceColor))
                    colorHelper = new ColorHelper<IColorMaterial>(surfaceColor.ColorMaterial);
                else
                    colorHelper =
                        new ColorHelper<SimpleColor>(new SimpleColor(AppearanceHelper.GetColor(mesh,
                                                                                              InteractionWindow.
                                                                                                  ActiveWindow
                                                                                                  ==
                                                                                                  null
                                                                                                  ? null
                                                                                                  : InteractionWindow
                                                                                                      .ActiveWindow
                                                                                                      .
                                                                                                      VisualOverrides)));
                return colorHelper;
            });
        }

        private object GetStyle()
        {
            return GetCommonValueInLiveTargets(delegate(IMesh mesh)
            {

                // The active window may be null, in which case the color is resolved without
                // visual overrides.
                IInteractionWindow window = InteractionWindow.ActiveWindow;
                System.Drawing.Color layerColor = mesh.Layer.Color;
                System.Drawing.Color curveColor = AppearanceHelper.GetColor(mesh, window == null ? null : window.VisualOverrides);
                FillStyle fillStyle = AppearanceHelper.GetFillStyle(mesh, null);
                
                string prop = Resources.ByLayer;
                // Colors are compared by ARGB value because System.Drawing.Color equality also
                // compares names, so a named and an unnamed color with the same channels would
                // otherwise differ; any channel difference, for example a red mesh on a blue
                // layer, gives ByColor.
                if (layerColor.ToArgb() != curveColor.ToArgb())
                    prop = Resources.ByColor;

                // A fill style set on the mesh adds the style label, giving for example
                // "ByColor, ByStyle".
                if (fillStyle != FillStyle.UnChanged)
                    prop = prop + ", " + Resources.ByStyle;

                return prop;
            });
        }
    }
}
