/*
 * Shows the line of one or more datum lines as a single "Line" entry in a multi-object property
 * view. The constructor registers that entry with GetLine as both its starting value and its
 * getter. GetLine formats each live target's line as text and hands it to
 * GetCommonValueInLiveTargets. CreateRefreshedCopy rebuilds the proxy over only the targets that
 * are still live.
 */
using OblaLio.UserInterface;
using OblaLio.UndoRedo;
using OblaLio.UICommands;

using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio
{
  public class DatumLinePropertiesProxy : MultiObjectProxy<IDatumLine>
  {
    public DatumLinePropertiesProxy(System.Collections.Generic.ICollection<IDatumLine> datumLines, bool modifiesDocument)
      : base(datumLines, modifiesDocument, true, false)
    {
      Properties.Add(
        new PropertyData(
          "Line",
          Resources.Line,
          typeof(Line),
          Resources.MiscGroup, Resources.EmptyHelp,
          GetLine(), null, GetLine));

      Sort();
    }

    public override IMultiPropertyProxy CreateRefreshedCopy()
    {
      System.Collections.Generic.ICollection<IDatumLine> liveTargets = GetLiveTargets();

      // If every target is gone, null is returned rather than a proxy over an empty set.
      if (liveTargets.Count == 0)
        return null;

      return new DatumLinePropertiesProxy(liveTargets, ModifiesDocument);
    }

    private object GetLine()
    {
      return GetCommonValueInLiveTargets(
          delegate(IDatumLine datumLine)
          {
            // The origin is formatted with a local copy of the units, and the direction with the
            // "0.#####" format string.
            var commonValue = Point3DFormat.FormatPoint3DOrDirection(datumLine.Line.Origin.X, datumLine.Line.Origin.Y, datumLine.Line.Origin.Z, Units.CreateLocalCopy());
            return string.Format("Datum Line: Origin = {0}, Direction = {1}", commonValue, datumLine.Line.Direction.ToString("0.#####"));
          });
    }
  }
}
