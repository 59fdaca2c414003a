// Stand-in for the game's link list, which comes from its makers' XML and can't be had: reads the
// two links from links.xml beside this file (embedded in the build) and opens them.
using System.Xml.Linq;
using UnityEngine;

public class ReaderXMLController
{
    public static ReaderXMLController instance = new ReaderXMLController();

    static string Link(string name)
    {
        using (var stream = typeof(ReaderXMLController).Assembly.GetManifestResourceStream("links.xml"))
            return XDocument.Load(stream).Root.Element(name).Value;
    }

    public void moreapps_Link() => Application.OpenURL(Link("moreapps"));
    public void rateus_Link() => Application.OpenURL(Link("rateus"));
}
