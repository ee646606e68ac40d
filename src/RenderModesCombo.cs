/*
 * Supplies two views of the five drawing-view rendering modes. RenderingModesCombo is an image
 * combo editor that pairs each mode with a resource caption and the image of a named UI command.
 * DrawingViewRenderingModesConverter maps the same five modes to the same captions.
 */
using OblaLio.Drawing;
using OblaLio.UICommands;
using OblaLio.Properties;

namespace OblaLio
{
  class RenderingModesCombo : CustomImageComboTypeEditor
  {
    public RenderingModesCombo()
    {
      UICommand shaded = UICommandManager.Instance.GetUICommand("Shaded");
      UICommand wireframe = UICommandManager.Instance.GetUICommand("Wireframe");
      UICommand hiddenLine = UICommandManager.Instance.GetUICommand("HiddenLine");
      UICommand hiddenLineRemoved = UICommandManager.Instance.GetUICommand("HiddenLineRemoved");
      // Each command is looked up by name, and its Image is used directly when the icon items are
      // built below.
      UICommand dontCare = UICommandManager.Instance.GetUICommand("DrawingViewRenderModeDontCare");

      IconItem shadedItem = new IconItem(Resources.Shaded, shaded.Image);
      IconItem wireframeItem = new IconItem(Resources.Wireframe, wireframe.Image);
      IconItem hiddenLineItem = new IconItem(Resources.HiddenLine, hiddenLine.Image);
      IconItem hiddenLineRemovedItem = new IconItem(Resources.HiddenLineRemoved, hiddenLineRemoved.Image);
      IconItem dontCareItem = new IconItem(Resources.Dontcare, dontCare.Image);
      
      // The WireframeNoSilhouette mode is the one shown with the Wireframe caption and icon.
      // LinkedToParent is shown with the "don't care" caption and icon.
      AddItemToDictionary(DrawingViewRenderingModes.Shaded, shadedItem);
      AddItemToDictionary(DrawingViewRenderingModes.HiddenLine, hiddenLineItem);
      AddItemToDictionary(DrawingViewRenderingModes.HiddenLineRemoved, hiddenLineRemovedItem);
      AddItemToDictionary(DrawingViewRenderingModes.WireframeNoSilhouette, wireframeItem);
      AddItemToDictionary(DrawingViewRenderingModes.LinkedToParent, dontCareItem);
    }

  }

  class DrawingViewRenderingModesConverter : MappedItemConverter<DrawingViewRenderingModes>
  {
    public DrawingViewRenderingModesConverter()
    {
      // These mappings match the combo's captions mode for mode, so the combo and the converter
      // show the same text for the same value.
      AddMapping(DrawingViewRenderingModes.Shaded, Resources.Shaded);
      AddMapping(DrawingViewRenderingModes.WireframeNoSilhouette, Resources.Wireframe);
      AddMapping(DrawingViewRenderingModes.HiddenLine, Resources.HiddenLine);
      AddMapping(DrawingViewRenderingModes.HiddenLineRemoved, Resources.HiddenLineRemoved);
      AddMapping(DrawingViewRenderingModes.LinkedToParent, Resources.Dontcare);
    }
  }
}
