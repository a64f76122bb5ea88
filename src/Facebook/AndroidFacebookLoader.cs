/*
 * Supplies AndroidFacebook as the loader's Facebook implementation, adding it through
 * FBComponentFactory when it does not exist.
 */
using Facebook;

namespace Facebook
{
    using MiniJSON;
    using UnityEngine;

    public class AndroidFacebookLoader : FB.CompiledFacebookLoader
    {
        protected override IFacebook fb
        {
            get
            {
                return FBComponentFactory.GetComponent<AndroidFacebook>(IfNotExist.AddNew);
            }
        }

    }
}
