namespace Categories
{
    public partial class Default
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.TextBox TbUrl;

        protected global::System.Web.UI.WebControls.Repeater FeedsRepeater;

        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSourceFeeds;
    }
}
