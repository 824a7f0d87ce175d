using System.Xml.Serialization;
using System.ComponentModel;
using System.Drawing.Drawing2D;


namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN
{
  /// <summary>
  /// Model-wide working-time and cost figures. The values are never checked against each other, so
  /// callers must keep them consistent.
  /// </summary>
  public class BPD_MetricsSettings : BPObject
  {
    #region public properties
    /// <summary>
    /// The currency defined in theis process model
    /// </summary>
    [Category("Metrics settings")]
    [Description("The currency of monetary values stored in this process model")]
    public string Currency
    {
      get { return fCurrency; }
      set { fCurrency = value; }
    }

    /// <summary>
    /// The Minutes Per Month defined in this process model
    /// </summary>
    [Description("The number of working minutes in a month")]
    [Category("Metrics settings")]
    public decimal MinutesPerMonth
    {
      get { return fMinutesPerMonth; }
      set { fMinutesPerMonth = value; }
    }

    /// <summary>
    /// The Medain Head Count defined in this process model
    /// </summary>
    [Description("The median cost of a worker for a month")]
    [Category("Metrics settings")]
    public decimal MedianHeadCount
    {
      get { return fMedianHeadCount; }
      set { fMedianHeadCount = value; }
    }

    /// <summary>
    /// The Hours Per Day defined in this process model
    /// </summary>
    [Category("Metrics settings")]
    [Description("The number of working hours in a day")]
    public decimal HoursPerDay
    {
      get { return fHoursPerDay; }
      set { fHoursPerDay = value; }
    }

    /// <summary>
    /// The Hours Per Month defined in this process model
    /// </summary>
    [Description("The number of working hours in a month")]
    [Category("Metrics settings")]
    public decimal HoursPerMonth
    {
      get { return fHoursPerMonth; }
      set { fHoursPerMonth = value; }
    }

    /// <summary>
    /// The Hours Per Week defined in this process model
    /// </summary>
    [Category("Metrics settings")]
    [Description("The number of working hours in a week")]
    public decimal HoursPerWeek
    {
      get { return fHoursPerWeek; }
      set { fHoursPerWeek = value; }
    }
    #endregion


    #region Constructors
    /// <summary>
    /// Constructor BPD_MetricsSettings
    /// </summary>
    public BPD_MetricsSettings()
    {
      XBPD_MetricsSettings();
    }

    /// <summary>
    /// Constructor BPD_MetricsSettings
    /// </summary>
    /// <param name="HPD"></param>
    /// <param name="HPM"></param>
    /// <param name="HPW"></param>
    /// <param name="MHC"></param>
    /// <param name="MPM"></param>
    /// <param name="itsCurrency"></param>
    public BPD_MetricsSettings(decimal HPD, decimal HPM, decimal HPW, decimal MHC, decimal MPM, string itsCurrency)
    {
      // Defaults are set first so the arguments below overwrite all six values.
      this.XBPD_MetricsSettings();
      fHoursPerDay = HPD;
      fHoursPerMonth = HPM;
      fHoursPerWeek = HPW;
      fMedianHeadCount = MHC;
      fMinutesPerMonth = MPM;
      fCurrency = itsCurrency;
    }



    /// <summary>
    /// Initialise the default metrics settings of the model
    /// </summary>
    protected void XBPD_MetricsSettings()
    {
      this.Name = "MetricsSettings";
      // The defaults describe a 5-day week of 7.25 hours (36.25) and a 20-day month (20 × 7.25 =
      // 145 hours).
      fHoursPerDay = 7.25m;
      fHoursPerMonth = 145.0m;
      fHoursPerWeek = 36.25m;
      fMedianHeadCount = new decimal(5000);
      // Derived only here: 145 × 60 = 8700 minutes. Later changes to HoursPerMonth do not update
      // MinutesPerMonth, and the six-argument constructor takes MPM as given.
      fMinutesPerMonth = fHoursPerMonth * 60;
      fCurrency = "US$";
      IsStructureLocked = true;
    }

    #endregion

    #region BP_Base

    public override BPTree.TreeIconIndex IconIndex()
    {
      return  BPTree.TreeIconIndex.PropertySet;
    }
    #endregion


    /// <summary>
    /// These zero initialisers are always replaced, because both constructors call
    /// XBPD_MetricsSettings.
    /// </summary>
    private decimal fHoursPerDay = new decimal(0);
    private decimal fHoursPerMonth = new decimal(0);
    private decimal fHoursPerWeek = new decimal(0);
    private decimal fMedianHeadCount = new decimal(0);
    private decimal fMinutesPerMonth = new decimal(0);
    private string fCurrency;
  }
}
