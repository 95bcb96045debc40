namespace Selretec.Constants
{
    /// <summary>
    /// Identification code for the column header name in standard data and sample list
    /// </summary>
    public static class DataListItemCodeConstant
    {
        #region Common

        /// <summary>
        /// Row header
        /// </summary>
        public const string RowHeader = "RowHeader";

        /// <summary>
        /// Name
        /// </summary>
        public const string IDS_LISTITEM_NAME = "IDS_LISTITEM_NAME";

        /// <summary>
        /// target no
        /// </summary>
        public const string IDS_LISTITEM_TARGETNO = "IDS_LISTITEM_TARGETNO";

        /// <summary>
        /// Measurement group
        /// </summary>
        public const string IDS_LISTITEM_GROUP = "IDS_LISTITEM_GROUP";

        /// <summary>
        /// Date and time
        /// </summary>
        public const string IDS_PRO_TIME = "IDS_PRO_TIME";

        /// <summary>
        /// Verdict
        /// </summary>
        public const string IDS_JUDGE_ICN = "IDS_JUDGE_ICN";

        #endregion

        #region Lab

        /// <summary>
        /// Lab L*
        /// </summary>
        public const string csid_Lab_L = "csid_Lab_L";

        /// <summary>
        /// Lab a*
        /// </summary>
        public const string csid_Lab_a = "csid_Lab_a";

        /// <summary>
        /// Lab b*
        /// </summary>
        public const string csid_Lab_b = "csid_Lab_b";

        /// <summary>
        /// Lab dL
        /// </summary>
        public const string csid_Lab_DL = "csid_Lab_DL";

        /// <summary>
        /// Lab da
        /// </summary>
        public const string csid_Lab_Da = "csid_Lab_Da";

        /// <summary>
        /// Lab db
        /// </summary>
        public const string csid_Lab_Db = "csid_Lab_Db";

        #endregion

        #region Δ E

        /// <summary>
        /// Δ E 1976
        /// </summary>
        public const string csid_Delta_E1976 = "csid_Delta_E1976";

        /// <summary>
        /// Δ E CMC
        /// </summary>
        public const string csid_Delta_CMC = "csid_Delta_CMC";

        /// <summary>
        /// Δ E 1994
        /// </summary>
        public const string csid_Delta_E1994 = "csid_Delta_E1994";

        /// <summary>
        /// Δ E 2000
        /// </summary>
        public const string csid_Delta_E2000 = "csid_Delta_E2000";

        /// <summary>
        /// Δ E H
        /// </summary>
        public const string csid_Delta_EH = "csid_Delta_EH";

        /// <summary>
        /// Δ E DIN99
        /// </summary>
        public const string csid_Delta_EDIN99 = "csid_Delta_EDIN99";

        /// <summary>
        /// Δ E DIN6175 Ec
        /// </summary>
        public const string csid_Delta_DIN6175_Ec = "csid_Delta_DIN6175_Ec";

        /// <summary>
        /// Δ E DIN6175 Ep
        /// </summary>
        public const string csid_Delta_DIN6175_Ep = "csid_Delta_DIN6175_Ep";

        #endregion

        #region XYZ

        /// <summary>
        /// XYZ X
        /// </summary>
        public const string csid_XYZ_X = "csid_XYZ_X";

        /// <summary>
        /// XYZ Y
        /// </summary>
        public const string csid_XYZ_Y = "csid_XYZ_Y";

        /// <summary>
        /// XYZ Z
        /// </summary>
        public const string csid_XYZ_Z = "csid_XYZ_Z";

        #endregion

        #region Yxy

        /// <summary>
        /// Yxy Y
        /// </summary>
        public const string csid_Yxy_Lv = "csid_Yxy_Lv";

        /// <summary>
        /// Yxy x
        /// </summary>
        public const string csid_Yxy_x = "csid_Yxy_x";

        /// <summary>
        /// Yxy y
        /// </summary>
        public const string csid_Yxy_y = "csid_Yxy_y";

        #endregion

        #region uvD

        /// <summary>
        /// Yu'v' u'
        /// </summary>
        public const string csid_YuvD_u = "csid_YuvD_u";

        /// <summary>
        /// Yu'v' v'
        /// </summary>
        public const string csid_YuvD_v = "csid_YuvD_v";

        #endregion

        #region T duv

        /// <summary>
        /// Tduv(JIS) T
        /// </summary>
        public const string csid_Tduv_JIS_T = "csid_Tduv_JIS_T";

        /// <summary>
        /// Tduv(JIS) duv
        /// </summary>
        public const string csid_Tduv_JIS_duv = "csid_Tduv_JIS_duv";

        #endregion

        #region CIE 015

        /// <summary>
        /// Dominant Wavelength
        /// </summary>
        public const string csid_Dominant_Wavelength = "csid_Dominant_Wavelength";

        /// <summary>
        /// Excitation Purity
        /// </summary>
        public const string csid_Excitation_Purity = "csid_Excitation_Purity";

        #endregion

        #region Reflectance

        /// <summary>
        /// Reflectance 360nm
        /// </summary>
        public const string csid_Reflectance_360nm = "csid_Reflectance_360nm";

        /// <summary>
        /// Reflectance 370nm
        /// </summary>
        public const string csid_Reflectance_370nm = "csid_Reflectance_370nm";

        /// <summary>
        /// Reflectance 380nm
        /// </summary>
        public const string csid_Reflectance_380nm = "csid_Reflectance_380nm";

        /// <summary>
        /// Reflectance 390nm
        /// </summary>
        public const string csid_Reflectance_390nm = "csid_Reflectance_390nm";

        /// <summary>
        /// Reflectance 400nm
        /// </summary>
        public const string csid_Reflectance_400nm = "csid_Reflectance_400nm";

        /// <summary>
        /// Reflectance 410nm
        /// </summary>
        public const string csid_Reflectance_410nm = "csid_Reflectance_410nm";

        /// <summary>
        /// Reflectance 420nm
        /// </summary>
        public const string csid_Reflectance_420nm = "csid_Reflectance_420nm";

        /// <summary>
        /// Reflectance 430nm
        /// </summary>
        public const string csid_Reflectance_430nm = "csid_Reflectance_430nm";

        /// <summary>
        /// Reflectance 440nm
        /// </summary>
        public const string csid_Reflectance_440nm = "csid_Reflectance_440nm";

        /// <summary>
        /// Reflectance 450nm
        /// </summary>
        public const string csid_Reflectance_450nm = "csid_Reflectance_450nm";

        /// <summary>
        /// Reflectance 460nm
        /// </summary>
        public const string csid_Reflectance_460nm = "csid_Reflectance_460nm";

        /// <summary>
        /// Reflectance 470nm
        /// </summary>
        public const string csid_Reflectance_470nm = "csid_Reflectance_470nm";

        /// <summary>
        /// Reflectance 480nm
        /// </summary>
        public const string csid_Reflectance_480nm = "csid_Reflectance_480nm";

        /// <summary>
        /// Reflectance 490nm
        /// </summary>
        public const string csid_Reflectance_490nm = "csid_Reflectance_490nm";

        /// <summary>
        /// Reflectance 500nm
        /// </summary>
        public const string csid_Reflectance_500nm = "csid_Reflectance_500nm";

        /// <summary>
        /// Reflectance 510nm
        /// </summary>
        public const string csid_Reflectance_510nm = "csid_Reflectance_510nm";

        /// <summary>
        /// Reflectance 520nm
        /// </summary>
        public const string csid_Reflectance_520nm = "csid_Reflectance_520nm";

        /// <summary>
        /// Reflectance 530nm
        /// </summary>
        public const string csid_Reflectance_530nm = "csid_Reflectance_530nm";

        /// <summary>
        /// Reflectance 540nm
        /// </summary>
        public const string csid_Reflectance_540nm = "csid_Reflectance_540nm";

        /// <summary>
        /// Reflectance 550nm
        /// </summary>
        public const string csid_Reflectance_550nm = "csid_Reflectance_550nm";

        /// <summary>
        /// Reflectance 560nm
        /// </summary>
        public const string csid_Reflectance_560nm = "csid_Reflectance_560nm";

        /// <summary>
        /// Reflectance 570nm
        /// </summary>
        public const string csid_Reflectance_570nm = "csid_Reflectance_570nm";

        /// <summary>
        /// Reflectance 580nm
        /// </summary>
        public const string csid_Reflectance_580nm = "csid_Reflectance_580nm";

        /// <summary>
        /// Reflectance 590nm
        /// </summary>
        public const string csid_Reflectance_590nm = "csid_Reflectance_590nm";

        /// <summary>
        /// Reflectance 600nm
        /// </summary>
        public const string csid_Reflectance_600nm = "csid_Reflectance_600nm";

        /// <summary>
        /// Reflectance 610nm
        /// </summary>
        public const string csid_Reflectance_610nm = "csid_Reflectance_610nm";

        /// <summary>
        /// Reflectance 620nm
        /// </summary>
        public const string csid_Reflectance_620nm = "csid_Reflectance_620nm";

        /// <summary>
        /// Reflectance 630nm
        /// </summary>
        public const string csid_Reflectance_630nm = "csid_Reflectance_630nm";

        /// <summary>
        /// Reflectance 640nm
        /// </summary>
        public const string csid_Reflectance_640nm = "csid_Reflectance_640nm";

        /// <summary>
        /// Reflectance 650nm
        /// </summary>
        public const string csid_Reflectance_650nm = "csid_Reflectance_650nm";

        /// <summary>
        /// Reflectance 660nm
        /// </summary>
        public const string csid_Reflectance_660nm = "csid_Reflectance_660nm";

        /// <summary>
        /// Reflectance 670nm
        /// </summary>
        public const string csid_Reflectance_670nm = "csid_Reflectance_670nm";

        /// <summary>
        /// Reflectance 680nm
        /// </summary>
        public const string csid_Reflectance_680nm = "csid_Reflectance_680nm";

        /// <summary>
        /// Reflectance 690nm
        /// </summary>
        public const string csid_Reflectance_690nm = "csid_Reflectance_690nm";

        /// <summary>
        /// Reflectance 700nm
        /// </summary>
        public const string csid_Reflectance_700nm = "csid_Reflectance_700nm";

        /// <summary>
        /// Reflectance 710nm
        /// </summary>
        public const string csid_Reflectance_710nm = "csid_Reflectance_710nm";

        /// <summary>
        /// Reflectance 720nm
        /// </summary>
        public const string csid_Reflectance_720nm = "csid_Reflectance_720nm";

        /// <summary>
        /// Reflectance 730nm
        /// </summary>
        public const string csid_Reflectance_730nm = "csid_Reflectance_730nm";

        /// <summary>
        /// Reflectance 740nm
        /// </summary>
        public const string csid_Reflectance_740nm = "csid_Reflectance_740nm";

        #endregion
    }
}
