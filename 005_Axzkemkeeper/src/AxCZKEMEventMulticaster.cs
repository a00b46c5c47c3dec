/*
 * Turns each _IZKEMEvents callback into a call on the owning AxCZKEM. Every method packs its
 * arguments into the matching _IZKEMEvents_*Event object, or an empty System.EventArgs when there
 * are none, and passes it to the parent's RaiseOnOn... method with the parent as sender. The only
 * state is the parent reference, fixed at construction, so one multicaster serves one AxCZKEM.
 * OnEMData is the only callback that reads a value back from its event object after raising it.
 */
using System;
using zkemkeeper;

namespace Axzkemkeeper
{
  public class AxCZKEMEventMulticaster : _IZKEMEvents
  {
    /// <summary>
    /// Owner whose RaiseOnOn... methods receive every event; only the constructor sets it.
    /// </summary>
    private AxCZKEM parent;

    /// <summary>
    /// The parent must be non-null before any callback arrives, because every method dereferences
    /// it without a check.
    /// </summary>
    public AxCZKEMEventMulticaster(AxCZKEM parent)
    {
      this.parent = parent;
    }

    /// <summary>
    /// Carries the enroll number as a string, unlike OnEnrollFinger, which takes an int.
    /// </summary>
    public virtual void OnEnrollFingerEx(string enrollNumber, int fingerIndex, int actionResult, int templateLength)
    {
      _IZKEMEvents_OnEnrollFingerExEvent e = new _IZKEMEvents_OnEnrollFingerExEvent(enrollNumber, fingerIndex, actionResult, templateLength);
      // The parent, not this multicaster, is passed as sender, so handlers see the AxCZKEM
      // instance.
      parent.RaiseOnOnEnrollFingerEx(parent, e);
    }

    /// <summary>
    /// Unlike OnAttTransaction, this takes a string enroll number and an extra workCode; the date
    /// and time stay as six separate ints.
    /// </summary>
    public virtual void OnAttTransactionEx(string enrollNumber, int isInValid, int attState, int verifyMethod, int year, int month, int day, int hour, int minute, int second, int workCode)
    {
      _IZKEMEvents_OnAttTransactionExEvent e = new _IZKEMEvents_OnAttTransactionExEvent(enrollNumber, isInValid, attState, verifyMethod, year, month, day, hour, minute, second, workCode);
      parent.RaiseOnOnAttTransactionEx(parent, e);
    }

    public virtual void OnDeleteTemplate(int enrollNumber, int fingerIndex)
    {
      _IZKEMEvents_OnDeleteTemplateEvent e = new _IZKEMEvents_OnDeleteTemplateEvent(enrollNumber, fingerIndex);
      parent.RaiseOnOnDeleteTemplate(parent, e);
    }

    public virtual void OnEmptyCard(int actionResult)
    {
      _IZKEMEvents_OnEmptyCardEvent e = new _IZKEMEvents_OnEmptyCardEvent(actionResult);
      parent.RaiseOnOnEmptyCard(parent, e);
    }

    public virtual void OnWriteCard(int enrollNumber, int actionResult, int length)
    {
      _IZKEMEvents_OnWriteCardEvent e = new _IZKEMEvents_OnWriteCardEvent(enrollNumber, actionResult, length);
      parent.RaiseOnOnWriteCard(parent, e);
    }

    public virtual void OnAlarm(int alarmType, int enrollNumber, int verified)
    {
      _IZKEMEvents_OnAlarmEvent e = new _IZKEMEvents_OnAlarmEvent(alarmType, enrollNumber, verified);
      parent.RaiseOnOnAlarm(parent, e);
    }

    public virtual void OnDoor(int eventType)
    {
      _IZKEMEvents_OnDoorEvent e = new _IZKEMEvents_OnDoorEvent(eventType);
      parent.RaiseOnOnDoor(parent, e);
    }

    public virtual void OnHIDNum(int cardNumber)
    {
      _IZKEMEvents_OnHIDNumEvent e = new _IZKEMEvents_OnHIDNumEvent(cardNumber);
      parent.RaiseOnOnHIDNum(parent, e);
    }

    public virtual void OnFingerFeature(int score)
    {
      _IZKEMEvents_OnFingerFeatureEvent e = new _IZKEMEvents_OnFingerFeatureEvent(score);
      parent.RaiseOnOnFingerFeature(parent, e);
    }

    public virtual void OnVerify(int userID)
    {
      _IZKEMEvents_OnVerifyEvent e = new _IZKEMEvents_OnVerifyEvent(userID);
      parent.RaiseOnOnVerify(parent, e);
    }

    /// <summary>
    /// This callback has no data, so an empty System.EventArgs is raised; OnDisConnected and
    /// OnConnected do the same.
    /// </summary>
    public virtual void OnFinger()
    {
      System.EventArgs e = new System.EventArgs();
      parent.RaiseOnOnFinger(parent, e);
    }

    public virtual void OnDisConnected()
    {
      System.EventArgs e = new System.EventArgs();
      parent.RaiseOnOnDisConnected(parent, e);
    }

    public virtual void OnConnected()
    {
      System.EventArgs e = new System.EventArgs();
      parent.RaiseOnOnConnected(parent, e);
    }

    /// <summary>
    /// dataBuffer arrives by reference and its value is copied into the event. After raising,
    /// e.dataBuffer is written back, so handler changes reach the caller: if a handler sets
    /// e.dataBuffer to 5, the caller's variable holds 5 on return.
    /// </summary>
    public virtual void OnEMData(int dataType, int dataLen, ref sbyte dataBuffer)
    {
      _IZKEMEvents_OnEMDataEvent e = new _IZKEMEvents_OnEMDataEvent(dataType, dataLen, dataBuffer);
      parent.RaiseOnOnEMData(parent, e);
      dataBuffer = e.dataBuffer;
    }

    public virtual void OnNewUser(int enrollNumber)
    {
      _IZKEMEvents_OnNewUserEvent e = new _IZKEMEvents_OnNewUserEvent(enrollNumber);
      parent.RaiseOnOnNewUser(parent, e);
    }

    public virtual void OnEnrollFinger(int enrollNumber, int fingerIndex, int actionResult, int templateLength)
    {
      _IZKEMEvents_OnEnrollFingerEvent e = new _IZKEMEvents_OnEnrollFingerEvent(enrollNumber, fingerIndex, actionResult, templateLength);
      parent.RaiseOnOnEnrollFinger(parent, e);
    }

    public virtual void OnKeyPress(int key)
    {
      _IZKEMEvents_OnKeyPressEvent e = new _IZKEMEvents_OnKeyPressEvent(key);
      parent.RaiseOnOnKeyPress(parent, e);
    }

    public virtual void OnAttTransaction(int enrollNumber, int isInValid, int attState, int verifyMethod, int year, int month, int day, int hour, int minute, int second)
    {
      _IZKEMEvents_OnAttTransactionEvent e = new _IZKEMEvents_OnAttTransactionEvent(enrollNumber, isInValid, attState, verifyMethod, year, month, day, hour, minute, second);
      parent.RaiseOnOnAttTransaction(parent, e);
    }
  }
}
