/*
 * Gives the RemoteFacebookLoader base the class name "CanvasFacebook" through className.
 */
namespace Facebook
{
    using UnityEngine;

    public class CanvasFacebookLoader : FB.RemoteFacebookLoader
    {

        protected override string className
        {
            get { return "CanvasFacebook"; }
        }
    }
}
