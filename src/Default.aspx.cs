/*
 * On the first request the text box shows the default url of the ObjectDataSourceFeeds select
 * parameter. Clicking the button copies the typed url back into that parameter, so the data source
 * selects with the new value.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Categories
{
    public partial class Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only done on the first request, so a postback keeps the text the user typed instead
            // of resetting it.
            if (!IsPostBack)
                TbUrl.Text = ObjectDataSourceFeeds.SelectParameters["url"].DefaultValue;
        }

        protected void OnGetFeedsButtonClick(object sender, EventArgs e)
        {
            string url = TbUrl.Text;
            ObjectDataSourceFeeds.SelectParameters["url"].DefaultValue = url;
        }
    }
}
