// Stand-in for Anthem.NET (the AJAX control library the pages import; NuGet does not serve it).
// It keeps only the three controls the pages use and the one member they call. The pages post
// back whole, so the whole page renders and UpdateAfterCallBack needs no further behaviour.
namespace Anthem
{
    public class Panel : System.Web.UI.WebControls.Panel
    {
        public bool UpdateAfterCallBack { get; set; }
    }

    public class Button : System.Web.UI.WebControls.Button
    {
        public bool UpdateAfterCallBack { get; set; }
    }

    public class GridView : System.Web.UI.WebControls.GridView
    {
        public bool UpdateAfterCallBack { get; set; }
    }
}
