using System;
using System.Collections.Generic;
using Selretec.Constants;

namespace Dradevio
{
    /// <summary>
    /// 計測対象
    /// </summary>
    public static class Target
    {
        /// <summary>
        /// 全て
        /// </summary>
        public static readonly int All = -1;
        /// <summary>
        /// 器機
        /// </summary>
        public static readonly int Instrument = -2;
        /// <summary>
        /// 現在
        /// </summary>
        public static readonly int Current = -3;
    }
}

namespace Selretec.Constants
{
    /// <summary>
    /// 共通定義クラス
    /// </summary>
    public class CommonDefine
    {
        /// <summary>
        /// IDMapのuint32_kmの値
        /// </summary>
        public const string IDMapUint32 = "uint32_km";
        /// <summary>
        /// IDMapのuint8_kmの値
        /// </summary>
        public const string IDMapUint8 = "uint8_km";
        /// <summary>
        /// IDMapのuchar16_kmの値
        /// </summary>
        public const string IDMapChar = "uchar16_km";
        /// <summary>
        /// IDMapのfloat64_kmの値
        /// </summary>
        public const string IDMapFloat64 = "float64_km";
        /// <summary>
        /// IDMapのfloat32_kmの値
        /// </summary>
        public const string IDMapFloat = "float32_km";
        /// <summary>
        /// IDMapのint32_kmの値
        /// </summary>
        public const string IDMapInt32 = "int32_km";
        /// <summary>
        /// IDMapのuint64_kmの値
        /// </summary>
        public const string IDMapUint64 = "uint64_km";
        /// <summary>
        /// IDMapのuint16_kmの値
        /// </summary>
        public const string IDMapUint16 = "uint16_km";
        /// <summary>
        /// IDMapのuchar8_kmの値
        /// </summary>
        public const string IDMapUchar8 = "uchar8_km";
        /// <summary>
        /// IDMapのint8_kmの値
        /// </summary>
        public const string IDMapInt8 = "int8_km";

        /// <summary>
        /// ユーザー型
        /// </summary>
        public const string TypeUser = "User";
        /// <summary>
        /// 文字列型
        /// </summary>
        public const string TypeString = "String";
        /// <summary>
        /// System.uint
        /// </summary>
        public const string SystemUint32 = "UInt32";
        /// <summary>
        /// System.byte
        /// </summary>
        public const string SystemByte = "Byte";
        /// <summary>
        /// System.char
        /// </summary>
        public const string SystemChar = "Char";
        /// <summary>
        /// System.double
        /// </summary>
        public const string SystemDouble = "Double";
        /// <summary>
        /// System.float
        /// </summary>
        public const string SystemFloat = "Single";
        /// <summary>
        /// System.int
        /// </summary>
        public const string SystemInt32 = "Int32";
        /// <summary>
        /// System.ulong
        /// </summary>
        public const string SystemUint64 = "UInt64";
        /// <summary>
        /// System.ushort
        /// </summary>
        public const string SystemUint16 = "UInt16";
        /// <summary>
        /// System.sbyte
        /// </summary>
        public const string SystemSbyte = "SByte";
        /// <summary>
        /// System.string
        /// </summary>
        public const string SystemString = "String";
        /// <summary>
        /// System.uint[]
        /// </summary>
        public const string SystemUint32Array = "UInt32[]";
        /// <summary>
        /// System.byte[]
        /// </summary>
        public const string SystemByteArray = "Byte[]";
        /// <summary>
        /// System.char[]
        /// </summary>
        public const string SystemCharArray = "Char[]";
        /// <summary>
        /// System.double[]
        /// </summary>
        public const string SystemDoubleArray = "Double[]";
        /// <summary>
        /// System.float[]
        /// </summary>
        public const string SystemFloatArray = "Single[]";
        /// <summary>
        /// System.int[]
        /// </summary>
        public const string SystemInt32Array = "Int32[]";
        /// <summary>
        /// System.ulong[]
        /// </summary>
        public const string SystemUint64Array = "UInt64[]";
        /// <summary>
        /// System.ushort[]
        /// </summary>
        public const string SystemUint16Array = "UInt16[]";
        /// <summary>
        /// System.List[byte[]]
        /// </summary>
        public const string SystemListByteArray = "List<byte[]>";

        /// <summary>
        /// CapabilityFormMap.cmmにて利用を表すユニコード文字・registry.xeで利用しているか
        /// </summary>
        public const string IDMapUsing = "○";

        /// <summary>
        /// Get方向
        /// </summary>
        public const int DirectionGet = 0;
        /// <summary>
        /// Set方向
        /// </summary>
        public const int DirectionSet = 1;

        /// <summary>
        /// PGCSコマンド
        /// </summary>
        public const string CommandPGCS = "PGCS";
        /// <summary>
        /// INIGコマンド
        /// </summary>
        public const string CommandINIG = "INIG";

        /// <summary>
        /// INIGコマンドのデータ初期値用のID
        /// </summary>
        public const int IDGetInitializeData = 0;
        /// <summary>
        /// 機器製造番号ID
        /// </summary>
        public const int IDSerialNo = 40001;
        /// <summary>
        /// Device ID read alongside IDSerialNo; both sit just below IDPacketSizeMax.
        /// </summary>
        public const int IDInstrumentName = 40002;
        /// <summary>
        /// パケットサイズIDの最大値
        /// </summary>
        public const int IDPacketSizeMax = 40014;
        /// <summary>
        /// バッファサイズ32
        /// </summary>
        public const int BuffSize32 = 32;
        /// <summary>
        /// IDMap文字列
        /// </summary>
        public const string IDMapStr = "IDMap";
        /// <summary>
        /// CSVファイル文字列
        /// </summary>
        public const string CsvFileStr = ".csv";
        /// <summary>
        /// XMLファイル文字列
        /// </summary>
        public const string XmlFileStr = ".xml";

        /// <summary>
        /// Boot側
        /// </summary>
        public const string BootInstName = "PF_BOOT";

        #region ファームベージョンアップ用文字列・定数
        /// <summary>
        /// Element names for the firmware-update command and ID description data; they must match
        /// that data exactly, because lookups go by these strings.
        /// </summary>
        public const string StrCommand = "Command";
        public const string StrCommandInfo = "CommandInfo";
        public const string StrIDInfo = "IDInfo";

        #region メソッド戻り値
        /// <summary>
        /// 準備中
        /// </summary>
        public const int Ready = 0;
        /// <summary>
        /// 成功
        /// </summary>
        public const int Success = 1;
        #endregion メソッド戻り値

        #region メッセージ
        /// <summary>
        /// Status values share one number space with Ready (0) and Success (1), so each must stay
        /// distinct from them.
        /// </summary>
        public const int Sending = 2;
        public const int Receiving = 3;
        #endregion メッセージ

        #region BootStrapKond
        /// <summary>
        /// Follows Receiving (3) in the same sequence, so it cannot reuse 0 to 3.
        /// </summary>
        public const int GetReady = 4;
        #endregion BootStrapKond

        #region BootInfoKond
        /// <summary>
        /// These codes reuse 0 to 3 and overlap the status values above, so compare them only with
        /// each other, never with Ready, Success, Sending or Receiving.
        /// </summary>
        public const int NoChange = 0;                       // 変化なし 
        public const int Increase = 1;                       // 増加 
        public const int Decrease = 2;                       // 減少
        /// <summary>
        /// Connects without asking when the serial number or the instrument name is the same.
        /// </summary>
        public const int AutoConnectDevice = 3;               // 機器製造番号又は機器名が同じであれば自動的に接続する 
        #endregion BootInfoKond

        /// <summary>
        /// Interval between communication checks; the code gives no unit.
        /// </summary>
        public const int CommunicationCheckInterval = 100;
        /// <summary>
        /// Ascii値のチェックデータ(数値データの場合はこの値以下もしくは128以上はエラーとする)
        /// </summary>
        public const int AsciiCheckData = 32;

        #endregion ファームベージョンアップ用文字列・定数

        /// <summary>
        /// Text labels for instrument families; Unknown keeps its spelling as written, and matching
        /// goes by this exact string.
        /// </summary>
        public const string NewInstruments = "New";
        public const string LegacyInstruments = "Legacy";
        public const string UnknownInstrumets = "Unknown";
    }

    /// <summary>
    /// エラー情報メッセージクラス
    /// </summary>
    public class CommonError
    {
        /// <summary>
        /// 正常終了 OK
        /// </summary>
        public const int OK = 0;
        /// <summary>
        /// キャンセル CANCELED
        /// </summary>
        public const int CANCELED = 10;
        /// <summary>
        /// 正常終了(警告付き) WarningOK
        /// </summary>
        public const int WarningOK = 11;

        #region 共時生
        /// <summary>
        /// ポートがオープンしてない エラー
        /// </summary>
        public const int NotOpenPortErr = -1000;
        /// <summary>
        /// 受信タイムアウト
        /// </summary>
        public const int RecvTimeout = -1010;
        /// <summary>
        /// 受信時の例外エラー
        /// </summary>
        public const int ReadExceptionErr = -1011;
        /// <summary>
        /// 送信タイムアウト
        /// </summary>
        public const int WriteTimeout = -1020;
        /// <summary>
        /// 送信時の例外エラー
        /// </summary>
        public const int WriteExceptionErr = -1021;
        /// <summary>
        /// 通信が開始できなかった
        /// </summary>
        public const int CommunicationStartFailed = -1030;
        /// <summary>
        /// 致命的な通信処理時のエラー
        /// </summary>
        public const int CriticalErr = -1100;
        /// <summary>
        /// 通常の通信処理時のエラー
        /// </summary>
        public const int NormalErr = -1101;
        /// <summary>
        /// チェックサムエラー
        /// </summary>
        public const int ChecksumErr = -1102;
        /// <summary>
        /// 受信データ無しエラー
        /// </summary>
        public const int NoReceiveDataErr = -1103;
        #endregion

        /// <summary>
        /// 想定外のデータ型
        /// </summary>
        public const int DataTypeErr = -1200;
        /// <summary>
        /// Get/Setの方向が不正
        /// </summary>
        public const int DirectionErr = -1201;
        /// <summary>
        /// パケット総桁数が不正
        /// </summary>
        public const int TotalaDataCountErr = -1202;
        /// <summary>
        /// データ桁数が不正
        /// </summary>
        public const int DataCountErr = -1203;
        /// <summary>
        /// データの最小値より小さい
        /// </summary>
        public const int MinDataErr = -1204;
        /// <summary>
        /// データの最大値より大きい
        /// </summary>
        public const int MaxDataErr = -1205;
        /// <summary>
        /// データの範囲(bit数等)がオーバー
        /// </summary>
        public const int DataRangeErr = -1206;

        #region 
        /// <summary>
        /// 受信したコマンドが送信したコマンドと異なる
        /// </summary>
        public const int ReceiveCommandErr = -1207;
        /// <summary>
        /// 受信したデータ長が想定と異なる
        /// </summary>
        public const int ReceiveDataLengthErr = -1208;
        /// <summary>
        /// 受信したIDが送信したIDと異なる
        /// </summary>
        public const int ReceiveIDErr = -1209;
        /// <summary>
        /// 器差から返ったデータが想定外
        /// </summary>
        public const int ReceiveReturnDataErr = -1210;
        /// <summary>
        /// IDマップの読み込みに失敗
        /// </summary>
        public const int MapFileReadErr = -1220;
        /// <summary>
        /// IDマップ再読込みエラー
        /// </summary>
        public const int MapFileNoReadErr = -1221;
        /// <summary>
        /// コマンドがIDマップに存在しない
        /// </summary>
        public const int CommandNotFoundErr = -1222;
        /// <summary>
        /// IDが使用不可
        /// </summary>
        public const int IDUnusableErr = -1223;
        /// <summary>
        /// IDがIDマップに存在しない
        /// </summary>
        public const int IDNotFoundErr = -1224;
        /// <summary>
        /// IDマップのフォーマットエラー
        /// </summary>
        public const int MapFileFormatErr = -1225;
        /// <summary>
        /// 指定した関数のCapabilityが取得できなかった
        /// </summary>
        public const int GetCapabilityErr = -1250;
        #endregion

        /// <summary>
        /// KmCalcから返ってきたデータが想定外
        /// </summary>
        public const int DataFormatErr = -1300;

        /// <summary>
        /// 例外エラー
        /// </summary>
        public const int ExceptionErr = -10000;

        #region 輝度
        /// <summary>
        /// 時間取得系のエラー
        /// </summary>
        public const int FileNotOpenErr = -2000;
        /// <summary>
        /// 入力本数が異常
        /// </summary>
        public const int InputDataCountErr = -3000;
        /// <summary>
        /// 負の値を入力
        /// </summary>
        public const int InputDataLessThanZeroErr = -3001;
        /// <summary>
        /// WA変換(逆行列作成)エラー
        /// </summary>
        public const int NoInverseMatrixErr = -3002;
        #endregion
        /// <summary>
        /// Separate from every other error code, outside the -1000 to -10000 bands used above.
        /// </summary>
        public const int ApplicableErrCode= -99999;

        /// <summary>
        /// 計算エンジン結果ステータス成功
        /// </summary>
        public const int KMCALC_SUCCESS = 1;
        /// <summary>
        /// 計算エンジン結果ステータス失敗（計算値異常検出）
        /// </summary>
        public const int KMCALC_FAILURE = 0;
        /// <summary>
        /// 計算エンジン結果ステータス計算不能（入力値が範囲外または矛盾する場合等）
        /// </summary>
        public const int KMCALC_UNUSABLE = -1;
    }
    /// <summary>
    /// One shared stopwatch for the whole process; every caller that starts, stops or resets it
    /// affects all other timings.
    /// </summary>
    public static class SpeedMeasurement
    {
        /// <summary>
        /// Static and unsynchronised, so timings taken from several threads at once interfere with
        /// each other.
        /// </summary>
        public static System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch(); //時間取得用StopWatch
    }
}
