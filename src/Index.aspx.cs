/*
 * Loads five pieces of home-page text from the page-maintenance data store on first display, and
 * saves each one back when its own button is clicked. Every save handler builds a page-maintenance
 * model from its trimmed text box, stamps it with the current user and time, then inside one
 * TransactionScope updates the stored text and adds an operation-log record. Both data-access
 * objects are fields, so one pair serves all handlers of a request. The location-name key a
 * handler writes is the same enum name Page_Load uses to read that text box.
 */
using System;


using QuasaLia.WAModel.Management;
using QuasaLia.WADAL.Management;
using System.Transactions;
using System.Web;

public partial class Page_HomeIndex : System.Web.UI.Page
{
    /// <summary>
    /// Each button pairs with the text box declared after it; clicking the button saves that box's
    /// text under its location key.
    /// </summary>
    protected System.Web.UI.WebControls.Button btnWelcome;
    protected System.Web.UI.WebControls.TextBox txtHome_Index_Message;
    protected System.Web.UI.WebControls.Button btnKnowMore;
    protected System.Web.UI.WebControls.TextBox txtHOME_INDEX_KNOWMORE;
    protected System.Web.UI.WebControls.Button btnValue;
    protected System.Web.UI.WebControls.TextBox txtHome_Index_Family_Values;
    protected System.Web.UI.WebControls.Button btnValueDetail;
    protected System.Web.UI.WebControls.TextBox txtHome_Index_Family_Values_Detail;
    protected System.Web.UI.WebControls.Button btnWorkWithUS;
    protected System.Web.UI.WebControls.TextBox txtBase_WorkWithUS;

    //获取页面维护数据访问
    QuasaLia.WADAL.Management.PageMaintenance pageDAL = new QuasaLia.WADAL.Management.PageMaintenance();
    //获取操作备忘数据访问
    QuasaLia.WADAL.Management.OperationalTransaction otDAL = new QuasaLia.WADAL.Management.OperationalTransaction();

    /// <summary>
    /// Page load runs before button click events. This lets the IsPostBack guard decide whether
    /// stored text or the user's posted edits end up in the handler.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {

        // Only on the first request are the boxes filled. On a postback, refilling them here would
        // replace the edited text before the click handler reads it.
        if (!IsPostBack)
        {

            //获取页面本地化数据
            txtHome_Index_Message.Text = pageDAL.GetModel(PageLocation.头部欢迎用语.ToString()).Content;
            // Each lookup key is the enum member's name as a string. Renaming an enum member
            // changes the key, so stored rows would no longer match.
            txtHOME_INDEX_KNOWMORE.Text = pageDAL.GetModel(PageLocation.中部了解更多用语.ToString()).Content;
            txtHome_Index_Family_Values_Detail.Text = pageDAL.GetModel(PageLocation.中部家庭价值观详情.ToString()).Content;
            txtBase_WorkWithUS.Text = pageDAL.GetModel(PageLocation.中部我们一起工作.ToString()).Content;
            txtHome_Index_Family_Values.Text = pageDAL.GetModel(PageLocation.中部家庭价值观.ToString()).Content;
        }
    }

    /// <summary>
    /// Saves the "work with us" text under the same key Page_Load reads for txtBase_WorkWithUS.
    /// </summary>
    protected void btnWorkWithUS_Click(object sender, EventArgs e)
    {
        //获取页面维护实体
        QuasaLia.WAModel.Management.PageMaintenance pModel = new QuasaLia.WAModel.Management.PageMaintenance();

        // Trim drops leading and trailing whitespace, so "  Hello  " is stored as "Hello".
        pModel.Content = txtBase_WorkWithUS.Text.Trim();

        // This key is the location-name key the Update call receives, and it matches the one
        // Page_Load reads for this box.
        pModel.LocationName = PageLocation.中部我们一起工作.ToString();
        pModel.LastUpdatedBy = HttpContext.Current.User.Identity.Name;
        // DateTime.Now is local server time, not UTC.
        pModel.LastUpdatedTime = System.DateTime.Now;

        // If Complete is never reached, for example because Update or Add throws, disposing the
        // scope rolls back the ambient transaction. Work enlisted in it is then undone together,
        // so the text change and its log entry stand or fall as a pair.
        using (TransactionScope scope = new TransactionScope())
        {
            //页面本地化数据维护
            pageDAL.Update(pModel);
            //操作备忘数据维护
            QuasaLia.WAModel.Management.OperationalTransaction otModel = new QuasaLia.WAModel.Management.OperationalTransaction();

            //操作员
            otModel.CreatedBy = HttpContext.Current.User.Identity.Name;
            // This timestamp is read separately from LastUpdatedTime, so the two can differ by a
            // few milliseconds.
            otModel.CreateTime = System.DateTime.Now;
            otModel.LoginName = HttpContext.Current.User.Identity.Name;
            //操作描述
            otModel.OperationDescription = "与我们一起工作，状态：更改。";
            // The result text is fixed for every save and does not reflect whether Update changed
            // anything.
            otModel.OperationResult = "更改";
            // The operation type is stored as the enum member's name, like the page location keys.
            otModel.OperationType = OperationType.页面操作.ToString();

            otDAL.Add(otModel);
            // Complete is the last step inside the scope, so it only runs after both the update
            // and the log insert have returned.
            scope.Complete();
        }    
    }
    /// <summary>
    /// Saves the family-values detail text under its location key. The steps mirror the "work with
    /// us" handler, differing only in text box, key and log description.
    /// </summary>
    protected void btnValueDetail_Click(object sender, EventArgs e)
    {
        //获取页面维护实体
        QuasaLia.WAModel.Management.PageMaintenance pModel = new QuasaLia.WAModel.Management.PageMaintenance();

        pModel.Content = txtHome_Index_Family_Values_Detail.Text.Trim();

        pModel.LocationName = PageLocation.中部家庭价值观详情.ToString();
        pModel.LastUpdatedBy = HttpContext.Current.User.Identity.Name;
        pModel.LastUpdatedTime = System.DateTime.Now;

        using (TransactionScope scope = new TransactionScope())
        {
            //页面本地化数据维护
            pageDAL.Update(pModel);
            //操作备忘数据维护
            QuasaLia.WAModel.Management.OperationalTransaction otModel = new QuasaLia.WAModel.Management.OperationalTransaction();

            //操作员
            otModel.CreatedBy = HttpContext.Current.User.Identity.Name;
            otModel.CreateTime = System.DateTime.Now;
            otModel.LoginName = HttpContext.Current.User.Identity.Name;
            //操作描述
            otModel.OperationDescription = "家庭价值观详情，状态：更改。";
            otModel.OperationResult = "更改";
            otModel.OperationType = OperationType.页面操作.ToString();

            otDAL.Add(otModel);
            scope.Complete();
        }    
    }
    /// <summary>
    /// Saves the family-values text under its location key, using the same update-plus-log
    /// transaction as the other handlers.
    /// </summary>
    protected void btnValue_Click(object sender, EventArgs e)
    {
        //获取页面维护实体
        QuasaLia.WAModel.Management.PageMaintenance pModel = new QuasaLia.WAModel.Management.PageMaintenance();

        pModel.Content = txtHome_Index_Family_Values.Text.Trim();

        pModel.LocationName = PageLocation.中部家庭价值观.ToString();
        pModel.LastUpdatedBy = HttpContext.Current.User.Identity.Name;
        pModel.LastUpdatedTime = System.DateTime.Now;

        using (TransactionScope scope = new TransactionScope())
        {
            //页面本地化数据维护
            pageDAL.Update(pModel);
            //操作备忘数据维护
            QuasaLia.WAModel.Management.OperationalTransaction otModel = new QuasaLia.WAModel.Management.OperationalTransaction();

            //操作员
            otModel.CreatedBy = HttpContext.Current.User.Identity.Name;
            otModel.CreateTime = System.DateTime.Now;
            otModel.LoginName = HttpContext.Current.User.Identity.Name;
            //操作描述
            otModel.OperationDescription = "家庭价值观，状态：更改。";
            otModel.OperationResult = "更改";
            otModel.OperationType = OperationType.页面操作.ToString();

            otDAL.Add(otModel);
            scope.Complete();
        }    
    }
    /// <summary>
    /// Saves the "know more" text under its location key, using the same update-plus-log
    /// transaction as the other handlers.
    /// </summary>
    protected void btnKnowMore_Click(object sender, EventArgs e)
    {
        //获取页面维护实体
        QuasaLia.WAModel.Management.PageMaintenance pModel = new QuasaLia.WAModel.Management.PageMaintenance();

        pModel.Content = txtHOME_INDEX_KNOWMORE.Text.Trim();

        pModel.LocationName = PageLocation.中部了解更多用语.ToString();
        pModel.LastUpdatedBy = HttpContext.Current.User.Identity.Name;
        pModel.LastUpdatedTime = System.DateTime.Now;

        using (TransactionScope scope = new TransactionScope())
        {
            //页面本地化数据维护
            pageDAL.Update(pModel);
            //操作备忘数据维护
            QuasaLia.WAModel.Management.OperationalTransaction otModel = new QuasaLia.WAModel.Management.OperationalTransaction();

            //操作员
            otModel.CreatedBy = HttpContext.Current.User.Identity.Name;
            otModel.CreateTime = System.DateTime.Now;
            otModel.LoginName = HttpContext.Current.User.Identity.Name;
            //操作描述
            otModel.OperationDescription = "了解更多，状态：更改。";
            otModel.OperationResult = "更改";
            otModel.OperationType = OperationType.页面操作.ToString();

            otDAL.Add(otModel);
            scope.Complete();
        }    
    }
    /// <summary>
    /// Saves the header welcome text under its location key, using the same update-plus-log
    /// transaction as the other handlers.
    /// </summary>
    protected void btnWelcome_Click(object sender, EventArgs e)
    {
        //获取页面维护实体
        QuasaLia.WAModel.Management.PageMaintenance pModel = new QuasaLia.WAModel.Management.PageMaintenance();

        pModel.Content = txtHome_Index_Message.Text.Trim();

        pModel.LocationName = PageLocation.头部欢迎用语.ToString();
        pModel.LastUpdatedBy = HttpContext.Current.User.Identity.Name;
        pModel.LastUpdatedTime = System.DateTime.Now;

        using (TransactionScope scope = new TransactionScope())
        {
            //页面本地化数据维护
            pageDAL.Update(pModel);
            //操作备忘数据维护
            QuasaLia.WAModel.Management.OperationalTransaction otModel = new QuasaLia.WAModel.Management.OperationalTransaction();

            //操作员
            otModel.CreatedBy = HttpContext.Current.User.Identity.Name;
            otModel.CreateTime = System.DateTime.Now;
            otModel.LoginName = HttpContext.Current.User.Identity.Name;
            //操作描述
            otModel.OperationDescription = "首页欢迎词，状态：更改。";
            otModel.OperationResult = "更改";
            otModel.OperationType = OperationType.页面操作.ToString();

            otDAL.Add(otModel);
            scope.Complete();
        }    
    }
}
