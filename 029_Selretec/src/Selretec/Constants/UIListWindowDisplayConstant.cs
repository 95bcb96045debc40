namespace Selretec.Constants
{
    /// <summary>
    /// ListWindowの
    /// </summary>
    public class UIListWindowDisplayConstant
    {
        /// <summary>
        /// リソース resource.strの名前         仕様書仕様名:全件表示 
        /// </summary>
        public const string IDS_LISTWINDOW_ALLDATA = "IDS_LISTWINDOW_ALLDATA";
        /// <summary>
        /// リソース resource.strの名前         仕様書仕様名:測定対象              
        /// </summary>
        public const string IDS_LISTWINDOW_CLASSIFICATIONBYTARGET = "IDS_LISTWINDOW_CLASSIFICATIONBYTARGET";
        /// <summary>
        /// リソース resource.strの名前         仕様書仕様名:検索対象              
        /// </summary>
        public const string IDS_LISTWINDOW_SEARCH = "IDS_LISTWINDOW_SEARCH";
        /// <summary>
        /// リソース resource.strの名前         仕様書仕様名:測定対象全件表示      
        /// </summary>
        public const string IDS_LISTWINDOW_ALLDATATARGET = "IDS_LISTWINDOW_ALLDATATARGET";
        /// <summary>
        /// リソース resource.strの名前         仕様書仕様名:サンプル全件表示      
        /// </summary>
        public const string IDS_LISTWINDOW_ALLDATASAMPLE = "IDS_LISTWINDOW_ALLDATASAMPLE";
        /// <summary>
        /// リソース resource.strの名前         仕様書仕様名:内蔵データ全件表示    
        /// </summary>
        public const string IDS_LISTWINDOW_ABSOLUTEDATA = "IDS_LISTWINDOW_ABSOLUTEDATA";
        /// <summary>
        /// リソース resource.strの名前         仕様書仕様名:測定対象              
        /// </summary>
        public const string IDS_LISTWINDOW_TARGET = "IDS_LISTWINDOW_TARGET";
        /// <summary>
        /// リソース resource.strの名前         仕様書仕様名:サンプル              
        /// </summary>
        public const string IDS_LISTWINDOW_SAMPLE = "IDS_LISTWINDOW_SAMPLE";

        /// <summary>
        /// 帳票管理
        /// </summary>
        public const string IDS_LISTWINDOW_DOCUMENT = "IDS_LISTWINDOW_DOCUMENT";

        /// <summary>
        /// 計測ノード
        /// </summary>
        public const string IDS_LISTWINDOW_MEASURENODE = "IDS_LISTWINDOW_MEASURENODE";
    }
}
