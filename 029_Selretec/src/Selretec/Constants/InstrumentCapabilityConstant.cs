namespace Selretec.Constants
{
    /// <summary>
    /// 機器の能力判別フラグ定数クラス
    /// </summary>
    public class InstrumentCapabilityConstant
    {

        #region Resourceの入力単位

        /// <summary>
        /// 対応しているリソース文字列に相当 // inch,mm,mm-exx
        /// </summary>
        public const string IDS_CAP_MEASUREAREA = "IDS_CAP_MEASUREAREA";
        /// <summary>
        /// 対応しているリソース文字列に相当 // Diffuse,Direct,di_d
        /// </summary>
        public const string IDS_CAP_MEASUREMODE = "IDS_CAP_MEASUREMODE";
        /// <summary>
        /// 対応しているリソース文字列に相当 // None,Reflect,None_to,SCI,SCE,Fix
        /// </summary>
        public const string IDS_CAP_MEASURETYPE = "IDS_CAP_MEASURETYPE";
        /// <summary>
        /// 対応しているリソース文字列に相当 // D65,2_Glass,10_Glass,D50,A_Glass,C_Glass,F7_Glass,F2_Glass,F8_Glass,F11_Glass,D55_Glass,D75_Glass,F6_Glass,F12_Glass,F10_Glass,D65_Fix,D50_Fix,A_Fix,C_Fix,F7_Fix,F2_Fix,F8_Fix,F11_Fix,D55_Fix,D75_Fix,F6_Fix,F12_Fix,F10_Fi
        /// </summary>
        public const string IDS_CAP_MEASURECONDITION = "IDS_CAP_MEASURECONDITION";
        /// <summary>
        /// 対応しているリソース文字列に相当 // di_d,d_8,de_8
        /// </summary>
        public const string IDS_CAP_GEOMETRY = "IDS_CAP_GEOMETRY";
        /// <summary>
        /// 対応しているリソース文字列に相当 // 0.25s,0.50s,1.00s,2.00s,3.00s,4.00s,5.00s,6.00s,7.00s,8.00s,9.00s,10.00s,11.00s,12.00s,13.00s,14.00s,15.00s,16.00s,17.00s,18.00s,19.00s,20.00s,21.00s,22.00s,23.00s,24.00s,25.00s,26.00s,27.00s,28.00s,29.00s,30.00s
        /// </summary>
        public const string IDS_CAP_SPEED = "IDS_CAP_SPEED";
        /// <summary>
        /// 対応しているリソース文字列に相当 // Right,Left
        /// </summary>
        public const string IDS_CAP_SYNC = "IDS_CAP_SYNC";
        /// <summary>
        /// 対応しているリソース文字列に相当 // 2,10
        /// </summary>
        public const string IDS_CAP_OBSERVER = "IDS_CAP_OBSERVER";
        /// <summary>
        /// 対応しているリソース文字列に相当 // WLEOnly,BlackInclude
        /// </summary>
        public const string IDS_CAP_CALIBRATIONMODE = "IDS_CAP_CALIBRATIONMODE";
        /// <summary>
        /// 対応しているリソース文字列に相当 // SCI,SCE
        /// </summary>
        public const string IDS_CAP_SPECULARCOMPONENT = "IDS_CAP_SPECULARCOMPONENT";
        /// <summary>
        /// 対応しているリソース文字列に相当 // SpecularCompo,SpecularExclu
        /// </summary>
        public const string IDS_CAP_COMTYPE = "IDS_CAP_COMTYPE";
        /// <summary>
        /// 対応しているリソース文字列に相当 // ASTM_E308,DIN_164_167, DIN_6176, ISO5, E_E1902, E1164, DIN, ISO, LongChord
        /// </summary>
        public const string IDS_CAP_DENSITYWHITE = "IDS_CAP_DENSITYWHITE";
        /// <summary>
        /// 対応しているリソース文字列に相当 
        /// </summary>
        public const string IDS_CAP_ILLUMINANT = "IDS_CAP_ILLUMINANT";
        /// <summary>
        /// 対応しているリソース文字列に相当 // Normal,Mix_Match,Sensing
        /// </summary>
        public const string IDS_CAP_GROUPTRAIT = "IDS_CAP_GROUPTRAIT";
        /// <summary>
        /// 対応しているリソース文字列に相当 // UV_C_Off,UV_C_Filter,UV_Filter_Off
        /// </summary>
        public const string IDS_CAP_UV_CUT = "IDS_CAP_UV_CUT";
        /// <summary>
        /// 対応しているリソース文字列に相当 // Separate
        /// </summary>
        public const string IDS_CAP_UV_TYPE = "IDS_CAP_UV_TYPE";
        /// <summary>
        /// 対応しているリソース文字列に相当 // none,jeven,jodd
        /// </summary>
        public const string IDS_CAP_PARITY = "IDS_CAP_PARITY";
        /// <summary>
        /// 対応しているリソース文字列に相当 // d_8,0.0,0.1,0.2,0.3,0.4,0.5,0.6,0.7,0.8,0.9,1.0
        /// </summary>
        public const string IDS_CAP_OPACITY = "IDS_CAP_OPACITY";
        /// <summary>
        /// 対応しているリソース文字列に相当 // 7,7Bit,8,8Bit
        /// </summary>
        public const string IDS_CAP_DATALENGTH = "IDS_CAP_DATALENGTH";
        /// <summary>
        /// 対応しているリソース文字列に相当 // 1,1_bit
        /// </summary>
        public const string IDS_CAP_STOPBIT = "IDS_CAP_STOPBIT";

        /// <summary>
        /// 対応しているリソース文字列に相当
        /// </summary>
        public const string IDS_CAP_ZEROCALIB = "IDS_CAP_ZEROCALIB";
        /// <summary>
        /// 対応しているリソース文字列に相当
        /// </summary>
        public const string IDS_CAP_WHITECALIB = "IDS_CAP_WHITECALIB";
        /// <summary>
        /// 対応しているリソース文字列に相当
        /// </summary>
        public const string IDS_CAP_WHITE = "IDS_CAP_WHITE";
        /// <summary>
        /// 対応しているリソース文字列に相当
        /// </summary>
        public const string IDS_CAP_UV_ADJUST_ENABLE = "IDS_CAP_UV_ADJUST_ENABLE";
        /// <summary>
        /// 対応しているリソース文字列に相当
        /// </summary>
        public const string IDS_CAP_BANKID = "IDS_CAP_BANKID";
        /// <summary>
        /// 対応しているリソース文字列に相当
        /// </summary>
        public const string IDS_CAP_BANKNUMBER = "IDS_CAP_BANKNUMBER";
        /// <summary>
        /// 対応しているリソース文字列に相当
        /// </summary>
        public const string IDS_CAP_STARTWAVELENGTH = "IDS_CAP_STARTWAVELENGTH";
        /// <summary>
        /// 対応しているリソース文字列に相当
        /// </summary>
        public const string IDS_CAP_ENDWAVELENGTH = "IDS_CAP_ENDWAVELENGTH";
        /// <summary>
        /// 対応しているリソース文字列に相当
        /// </summary>
        public const string IDS_CAP_WAVELENGTH_INTERVAL = "IDS_CAP_WAVELENGTH_INTERVAL";
        /// <summary>
        /// 対応しているリソース文字列に相当
        /// </summary>
        public const string IDS_CAP_UPLOADTARGET = "IDS_CAP_UPLOADTARGET";
        /// <summary>
        /// 対応しているリソース文字列に相当
        /// </summary>
        public const string IDS_CAP_UPLOADSAMPLE = "IDS_CAP_UPLOADSAMPLE";
        /// <summary>
        /// 対応しているリソース文字列に相当
        /// </summary>
        public const string IDS_CAP_DOWNLOADTARGET = "IDS_CAP_DOWNLOADTARGET";
        /// <summary>
        /// 対応しているリソース文字列に相当
        /// </summary>
        public const string IDS_CAP_REMOTEENABLE = "IDS_CAP_REMOTEENABLE";
        /// <summary>
        /// 対応しているリソース文字列に相当
        /// </summary>
        public const string IDS_CAP_REMOTE_SENDRECIEVE = "IDS_CAP_REMOTE_SENDRECIEVE";
        /// <summary>
        /// 対応しているリソース文字列に相当 'DeleteData'メソッド
        /// </summary>
        public const string IDS_CAP_DELETEDATA = "IDS_CAP_DELETEDATA";
        /// <summary>
        /// 対応しているリソース文字列に相当 'SetUserCalibrateData'メソッド
        /// </summary>
        public const string IDS_CAP_USERCALIB = "IDS_CAP_USERCALIB";
        /// <summary>
        /// 対応しているリソース文字列に相当 'SetPeriodicCalibrateData'メソッド
        /// </summary>
        public const string IDS_CAP_PERIODICCALIB = "IDS_CAP_PERIODICCALIB";

        #endregion
    }
}
