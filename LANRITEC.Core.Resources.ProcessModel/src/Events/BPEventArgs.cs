/*
 * Event argument classes for tree events, each deriving from BPEventArgs, which carries the
 * affected BPObject, a collection walking style and an integer Phase. Subclasses add data for
 * errors, project actions, calculation tokens, steering lists, moves and links. All are plain
 * get/set holders with parameterless constructors, so callers fill in the fields after
 * construction.
 */
namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.Events
{
  using System;
  using System.Collections;
  using System.Xml.Serialization;

  /// <summary>
  /// Base event data; WalkingStyle defaults to walking the BP tree.
  /// </summary>
  public class BPEventArgs : System.EventArgs
  {
    /// <summary>
    /// Every subclass inherits the WalkBPTree default, so an event walks the BP tree unless
    /// WalkingStyle is set otherwise.
    /// </summary>
    private BPTree.CollectionWalkingStyle m_WalkingStyle = BPTree.CollectionWalkingStyle.WalkBPTree;
    /// <summary>
    /// Protected, so subclasses can reach the object directly; BPObj is the public accessor to the
    /// same field.
    /// </summary>
    protected BPObject m_Object;
    /// <summary>
    /// Starts at 0, which for a walk event equals PhaseCodes.StartAtRoot until Phase is set.
    /// </summary>
    private int m_EvtDesc;

    public BPTree.CollectionWalkingStyle WalkingStyle
    {
      get {return this.m_WalkingStyle;}
      set {this.m_WalkingStyle = value;}
    }

    public BPObject BPObj
    {
      get {return this.m_Object;}
      set {this.m_Object = value;}
    }

    /// <summary>
    /// Stored in m_EvtDesc; callers set the meaning of the value.
    /// </summary>
    public int Phase
    {
      get {return this.m_EvtDesc;}
      set {this.m_EvtDesc = value;}
    }

    public BPEventArgs() : base()
    {

    }

  }

  public class BPDeletionEventArgs : BPEventArgs
  {
    public BPDeletionEventArgs() : base()
    {
    }
  }

  public class BPWalkEventArgs : BPEventArgs
  {
    /// <summary>The values of Phase during a walk.</summary>
    public static class PhaseCodes { public const int StartAtRoot = 0, Walk = 1, Complete = 2; }

    public BPWalkEventArgs() : base()
    {
    }

  }

  public class BPErrorEventArgs : BPEventArgs
  {
    /// <summary>
    /// Harmless is the first member and the enum default, so a new BPErrorEventArgs reports
    /// Harmless until Severity is set.
    /// </summary>
    public enum Severities {Harmless, Fatal};

    /// <summary>
    /// Null until Text is set.
    /// </summary>
    private string fText;
    private Severities fSeverity;

    public Severities Severity
    {
      set {fSeverity = value;}
      get {return fSeverity;}
    }

    public string Text
    {
      set {fText = value;}
      get {return fText;}
    }

    public BPErrorEventArgs() : base()
    {
    }
  }

  public class BPProjectEventArgs : BPEventArgs
  {
    /// <summary>
    /// Save is value 0 and the default, so an unset Code reads as Save.
    /// </summary>
    public enum Codes {   Save,
                          SaveAs,
                          Open,
                          Close,
                          Delete,
                          Rename,
                          Protect,
                          Unprotect
                      } 
    private Codes fCode;
    /// <summary>
    /// Null until Model is set.
    /// </summary>
    private IProcessModel fModel;

    public Codes Code
    {
      set {fCode = value;} get {return fCode;}
    }

    public IProcessModel Model
    {
      set {fModel = value;} get {return fModel;}
    }

    public BPProjectEventArgs() : base()
    {
    }
  }

  public class BPCalculateEventArgs : BPEventArgs
  {
    /// <summary>
    /// Defaults to 0.0 until Token is set.
    /// </summary>
    private double fToken;

    public double Token
    {
      set {fToken = value;} get {return fToken;}
    }

    public BPCalculateEventArgs() : base()
    {
    }
  }

  public class BPSteerEventArgs : BPEventArgs
  {
    /// <summary>
    /// Holds the caller's list reference rather than a copy, so later changes to that list show
    /// through SteeringList.
    /// </summary>
    private ArrayList fSteeringList;

    public ArrayList SteeringList
    {
      set {fSteeringList = value;} get {return fSteeringList;}
    }

    public BPSteerEventArgs() : base()
    {
    }
  }


  public class BPMoveEventArgs : BPEventArgs
  {
    /// <summary>
    /// Both ends stay null until set.
    /// </summary>
    private BPObject fFrom;
    private BPObject fTo;

    public BPObject From
    {
      set {fFrom = value;} get {return fFrom;}
    }

    public BPObject To
    {
      set {fTo = value;} get {return fTo;}
    }

    public BPMoveEventArgs() : base()
    {
    }
  }

  public class BPLinkEventArgs : BPEventArgs
  {
    /// <summary>
    /// Caller and Target default to null and Unlinking to false, so a link event is assumed unless
    /// set.
    /// </summary>
    private BPObject fFrom = null;
    private BPObject fTo = null;
    private bool unlinking = false;

    public BPObject Caller
    {
      set { fFrom = value; } get { return fFrom; }
    }

    public BPObject Target
    {
      set { fTo = value; } get { return fTo; }
    }

    public bool Unlinking
    {
      set { unlinking = value; } get { return unlinking; }
    }

    public BPLinkEventArgs() : base()
    {
    }
  }
}        
