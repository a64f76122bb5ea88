/*
 * Supplies EditorFacebook as the loader's Facebook implementation, adding it through
 * FBComponentFactory when it does not exist.
 */
namespace Facebook
{
    using MiniJSON;
    using UnityEngine;
    public class EditorFacebookLoader : FB.CompiledFacebookLoader
    {
        protected override IFacebook fb
        {
            get
            {
                return FBComponentFactory.GetComponent<EditorFacebook>(IfNotExist.AddNew);
            }
        }
    }
}
