/*
 * Defines a generic request on /GenericDAL that names a class and passes its fields as a
 * string-to-object map, together with plain chart classes. The chart setting types DeltaLABGraph,
 * LABGraph, SpectralGraph and TrendGraphHistogram each hold titles, axis limits, marker options
 * and an untyped DataSource, and each nests a collection of its own type for subgraphs. The small
 * point classes beside them hold the numeric values of single points. None of the chart classes
 * has a route, so they are not requests themselves.
 */
using ServiceStack.ServiceHost;
using System.Collections.Generic;

namespace Selretec.Rest.DTO
{
    [Api("To get the registered agent data")]
    [Route("/GenericDAL", "GET,POST,PUT,DELETE")]
    public class Generic : IReturn<object>, IReturn<List<object>>
    {
        #region Properties
        public string TenantId { get; set; }
        public string UserId { get; set; }
        public string ClassName { get; set; }
        /// <summary>
        /// Values are typed object, so receivers must cast or convert each entry themselves.
        /// </summary>
        public Dictionary<string, object> Properties { get; set; }
        #endregion
    }
    public class DeltaLABGraph
    {
        #region Properties
        public string DisplayName { get; set; } 
        /// <summary>
        /// Holds a member name as text; nothing here checks that the items in DataSource actually
        /// have that member.
        /// </summary>
        public string ArgumentDataMember { get; set; }
        public string ValueDataMember { get; set; }
        /// <summary>
        /// Plain int rather than an enum, so any integer is accepted and its meaning is not fixed
        /// by this class.
        /// </summary>
        public int ArgumentScaleType { get; set; }
        public bool MarkerModel { get; set; }
        public int MarkerSize { get; set; }
        public string XaxisTitle { get; set; }
        public int XaxisTitleFontSize { get; set; }
        public string YaxisTitle { get; set; }
        public int YaxisTitleFontSize { get; set; }
        /// <summary>
        /// Axis limits are ints, so fractional bounds cannot be stored in this class.
        /// </summary>
        public int XaxisMinValue { get; set; }
        public int XaxisMaxValue { get; set; }
        public int YaxisMinValue { get; set; }
        public int YaxisMaxValue { get; set; }
        /// <summary>
        /// Typed object, so any collection or value can be bound; its element type is not checked.
        /// </summary>
        public object DataSource { get; set; }
        #region HueData
        /// <summary>
        /// A second data source with its own member names, scale type, marker flag and line
        /// thickness, kept apart from the main series.
        /// </summary>
        public object ConstHueDataSource { get; set; }
        public string ConstHueArgumentDataMember { get; set; }
        public string ConstHueValueDataMember { get; set; }
        public int ConstHueArgumentScaleType { get; set; }
        public bool ConstHueMarkerVisible { get; set; }
        public int ConstHueLineThickness { get; set; }
        #endregion

        #region SubgraphMember
        /// <summary>
        /// Self-referencing collection for nested graphs; it starts null until assigned, and
        /// ObservableCollection raises change events on add and remove.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<DeltaLABGraph> DeltaLabGraphCollection { get; set; }
        #endregion
        
        #endregion 
    }
    public class HueDrawData
    {
        #region Properties
        public double XValue { get; set; }
        public double YValue { get; set; }
        #endregion

    }
    public class DeltaLABGraphData
    {
        #region Properties
        public double DeltaLValue { get; set; }
        public double DeltaAValue { get; set; }
        public double DeltaBValue { get; set; }
        /// <summary>
        /// StartValue is an int, while the three difference values are doubles.
        /// </summary>
        public int StartValue { get; set; }
        #endregion
    }

    public class HistogramData
    {
       #region Properties
        public double XvalueNormalDist { get; set; }
        public double YvalueNormalDist { get; set; }
        #endregion
    }
    public class LABGraph
    {
        #region Properties
        public string DisplayName { get; set; }
        public string ArgumentDataMember { get; set; }
        public string ValueDataMember { get; set; }
        public int ArgumentScaleType { get; set; }
        public bool MarkerModel { get; set; }
        public int MarkerSize { get; set; }
        public string XaxisTitle { get; set; }
        public int XaxisTitleFontSize { get; set; }
        public string YaxisTitle { get; set; }
        public int YaxisTitleFontSize { get; set; }
        public int XaxisMinValue { get; set; }
        public int XaxisMaxValue { get; set; }
        public int YaxisMinValue { get; set; }
        public int YaxisMaxValue { get; set; }
        public object DataSource { get; set; }
        #region SubgraphMember
        /// <summary>
        /// Nests further LABGraph instances; it stays null until a caller creates the collection.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<LABGraph> LabGraphCollection { get; set; }
        #endregion

        #endregion
    }
    public class LabGraphData
    {
       #region Properties
        public double LValue { get; set; }
        public double AValue { get; set; }
        public double BValue { get; set; }
        public int StartValue { get; set; }
       #endregion
    }
    public class SpectralGraph
    {
        #region Properties
        public string DisplayName { get; set; }
        public string ArgumentDataMember { get; set; }
        public string ValueDataMember { get; set; }
        public int ArgumentScaleType { get; set; }
        public bool MarkerModel { get; set; }
        public int MarkerSize { get; set; }
        public string XaxisTitle { get; set; }
        public int XaxisTitleFontSize { get; set; }
        public string YaxisTitle { get; set; }
        public int YaxisTitleFontSize { get; set; }
        public int XaxisMinValue { get; set; }
        public int XaxisMaxValue { get; set; }
        public int YaxisMinValue { get; set; }
        public int YaxisMaxValue { get; set; }
        public object DataSource { get; set; }
        /// <summary>
        /// Compared with LABGraph, this adds marker visibility, a boolean LineStyle with a separate
        /// thickness, and a font size.
        /// </summary>
        public bool MarkerVisible { get; set; }
        public bool LineStyle { get; set; }
        public int LineStyleThickness { get; set; }
        public int FontSize { get; set; }
        #region SubgraphMember
        /// <summary>
        /// Child SpectralGraph instances; the collection must be created before any subgraph can be
        /// added.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<SpectralGraph> SpectralGraphCollection { get; set; }
        #endregion

       
        #endregion
    }
    public class SpectralGraphData
    {
        #region Properties
        /// <summary>
        /// Wavelength is an int, while both reflectance values are doubles.
        /// </summary>
        public int Wavelength { get; set; }
        public double Reflectance { get; set; }
        public double SpectralReflectance { get; set; }
        #endregion
    }
    public class TrendGraphData
    {
        #region Properties
        /// <summary>
        /// One trend point: an integer sequence number and a double value.
        /// </summary>
        public int DataNo { get; set; }
        public double MeasValue { get; set; }
        #endregion
    }
    public class TrendGraphHistogram
    {
        #region Properties
        /// <summary>
        /// Repeats TrendGraphData's DataNo and MeasValue and adds full chart settings, so one
        /// object carries both a point and its display options.
        /// </summary>
        public int DataNo { get; set; }
        public double MeasValue { get; set; }
        public string DisplayName { get; set; }
        public string ArgumentDataMember { get; set; }
        public string ValueDataMember { get; set; }
        public int ArgumentScaleType { get; set; }
        public bool MarkerVisible { get; set; }
        public bool MarkerModel { get; set; }
        public int MarkerSize { get; set; }
        public bool LineStyle { get; set; }
        public int LineStyleThickness { get; set; }
        public int FontSize { get; set; }
        public string XaxisTitle { get; set; }
        public int XaxisTitleFontSize { get; set; }
        public string YaxisTitle { get; set; }
        public int YaxisTitleFontSize { get; set; }
        /// <summary>
        /// Axis limits here are doubles, unlike the int limits of the other graph classes, so
        /// fractional bounds are kept.
        /// </summary>
        public double XaxisMinValue { get; set; }
        public double XaxisMaxValue { get; set; }
        public double YaxisMinValue { get; set; }
        public double YaxisMaxValue { get; set; }
        public object DataSource { get; set; }

        #region SubgraphMember
        /// <summary>
        /// Nested TrendGraphHistogram instances; null until assigned.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<TrendGraphHistogram> TrendGraphCollection { get; set; }
        #endregion

        #endregion
    }
}
