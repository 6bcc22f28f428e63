/*
 * A serializable record of one expert advisor: its name, description, buy and sell scripts, alert
 * messages, license, public flag and per-side display properties. It is marked both for binary
 * serialization ([Serializable], fields) and for protobuf-net (ProtoMember tags on properties).
 * The Name and Description setters enforce length limits, and the full constructor assigns through
 * them. ParseMessage turns the side's alert template into final text by expanding bracketed
 * placeholders.
 */
using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace M4
{
  [Serializable()]
  [ProtoContract]
  public class ExpertAdvisor
  {
    private string _name;
    /// <summary>
    /// Wire tags 8 and 12 are not used by this class; renumbering or reusing a tag changes how
    /// stored data is read.
    /// </summary>
    [ProtoMember(1)]
    public string Name
    {
      get { return _name; }
      set 
      {
        // Up to 200 characters are accepted and 201 throws; a null value throws
        // NullReferenceException at value.Length.
        if (value.Length > 200)
        {
          throw new ExpertAdvisorFormatException("Maximum name length is 200 characters");
        }
        this._name = value; 
      }
    }

    private string _description;

    public ExpertAdvisor()
    {
    }


    /// <summary>
    /// Assigns through the property setters, so an over-long name or description throws from the
    /// constructor.
    /// </summary>
    public ExpertAdvisor(string name, string description, string buyScript, string sellScript,
      string buyAlertMessage, string sellAlertMessage, string license, EADisplayProperties buyProperties, EADisplayProperties sellProperties)
    {
      this.Name = name;
      this.Description = description;
      this.BuyScript = buyScript;
      this.SellScript = sellScript;
      this.BuyAlertMessage = buyAlertMessage;
      this.SellAlertMessage = sellAlertMessage;
      this.License = license;
		  this.BuySignalProperties = buyProperties;
		  this.SellSignalProperties = sellProperties;
    }

    [ProtoMember(2)]
    public string Description
    {
      get { return _description; }
      set 
      {
        if (value.Length > 1000)
        {
          throw new ExpertAdvisorFormatException("Maximum description length is 1000 characters");
        }
        this._description = value; 
      }
    }

    [ProtoMember(3)]
    public string BuyScript { get; set; }

    [ProtoMember(4)]
    public string SellScript { get; set; }

    [ProtoMember(5)]
    public string BuyAlertMessage { get; set; }

    [ProtoMember(6)]
    public string License { get; set; }

    [ProtoMember(7)]
    public bool IsPublic { get; set; }

    [ProtoMember(9)]
    public EADisplayProperties BuySignalProperties { get; set; }

    [ProtoMember(10)]
    public EADisplayProperties SellSignalProperties { get; set; }

    [ProtoMember(11)]
    public string SellAlertMessage { get; set; }

    [ProtoMember(13)]
    public bool PlaySound { get; set; }

    /// <summary>
    /// Scans from the start for the first "[...]" pair and replaces it with its inner text, where
    /// "buy|sell" yields the part for the side. Example: "Go [long|short] now" gives "Go long now"
    /// for Buy and "Go short now" for Sell. Text with no bar, or a bar at index 0, has only its
    /// brackets removed. Any side other than Buy reads SellAlertMessage and keeps the whole inner
    /// text. Each pass removes two characters, and the loop stops once no "[" is followed by "]".
    /// </summary>
    public string ParseMessage(AlertSide buySell)
    {
        string msg = (buySell == AlertSide.Buy) ? BuyAlertMessage : SellAlertMessage;

        while (true)
        {
            int openIndex = msg.IndexOf("[");
            if (openIndex < 0) break;
            int closeIndex = msg.IndexOf("]", openIndex);
            if (closeIndex < 0) break;
            string replaceValue = msg.Substring(openIndex+1, closeIndex - openIndex-1);
            int separatorIndex = replaceValue.IndexOf("|");
            if (separatorIndex > 0)
            {
                if (buySell == AlertSide.Buy) 
                    replaceValue = replaceValue.Substring(0,separatorIndex);
                else if (buySell == AlertSide.Sell)
                    replaceValue = replaceValue.Substring(separatorIndex + 1);
            }

            msg = msg.Substring(0, openIndex) + replaceValue
                + msg.Substring(closeIndex + 1);
        }

        return msg;
    }

    public EADisplayProperties GeSideProperties( AlertSide side )
    {
        switch (side)
        {
            case AlertSide.Buy:
                return this.BuySignalProperties;
            case AlertSide.Sell:
                return this.SellSignalProperties;
            // Any AlertSide value other than Buy or Sell yields null.
            default:
                return null;
        }
    }
  }
}
