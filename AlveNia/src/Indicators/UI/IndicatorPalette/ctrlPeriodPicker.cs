using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using AlveNia.CommonTypes;
using AlveNia.Indicators.UI.IndicatorPalette.Controls;

namespace AlveNia.Indicators.UI.IndicatorPalette
{
  /// <summary>
  /// Represents a control of a moving average period. 
  /// Together with <see cref="ctrlTimeFrame"/>, determines the moving average.
  /// </summary>
  public partial class ctrlPeriodPicker : ctrlFlatTextBoxWithButton
  {
    #region Members...
    private EventHandler periodChanged;
    private FormalParameters m_Parameters;
    #endregion

    #region Constructors...
    /// <summary>
    /// Initializes a new instance of the <see cref="ctrlPeriodPicker"/> class.
    /// </summary>
    public ctrlPeriodPicker()
    {
      InitializeComponent();
      ValueChanged += ctrlPeriodPicker_ValueChanged;
    }
    #endregion

    #region Events...
    /// <summary>
    /// Occurs when period has been changed.
    /// </summary>
    public event EventHandler PeriodChanged
    {
      // Synchronized makes add and remove lock on this instance, so concurrent subscribers do not
      // lose each other's handlers.
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        periodChanged += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        periodChanged -= value;
      }
    }
    /// <summary>
    /// Raises the <see cref="PeriodChanged"/> event.
    /// </summary>
    protected virtual void OnPeriodChanged()
    {
      // No subscribers means nothing to raise.
      if (periodChanged != null)
        periodChanged(this, EventArgs.Empty);
    }
    #endregion

    #region Properties...
    /// <summary>
    /// Gets or sets the parameters to deal with.
    /// </summary>
    public FormalParameters Parameters
    {
      // Reading this property has side effects. When enabled, it parses the typed text into
      // "Period". On bad input it shows an error and restores the last stored period.
      get
      {
        // A disabled picker has no "Period" value to update, so the parameters are returned as
        // they are.
        if (Enabled)
        {
          int value;
          if (Int32.TryParse(m_Button.Text, out value))
            m_Parameters["Period"] = value;
          else
          {
            Messenger.Error("Specfied Period Invalid.");
            m_Button.Text = m_Parameters["Period"].ToString();
          }
        }

        return m_Parameters;
      }
      set
      {
        m_Parameters = value;
        // A null set is accepted, and the displayed text is left unchanged.
        if (m_Parameters != null)
          RefreshPeriod();
      }
    }
    #endregion


    #region Methods...
    /// <summary>
    /// Initializes the parameters and the descriptions.
    /// </summary>
    /// <param name="parameters">Descriptors of the parameters.</param>
    /// <param name="toolTipText">Text of the tool tip of the parameter name.</param>
    public void Init(FormalParameters parameters, string toolTipText)
    {
      Parameters = parameters;
      InitToolTip("Period", toolTipText);
    }
    #endregion

    #region Private methods...
    private void ctrlPeriodPicker_ValueChanged(object sender, EventArgs e)
    {
      OnPeriodChanged();
    }

    private void RefreshPeriod()
    {
      object obj = m_Parameters["Period"];
      // Parameters without a "Period" entry disable the control rather than show a value.
      if (obj == null)
      {
        this.Enabled = false;
        return;
      }
      // The stored value must be an int; any other type throws here.
      this.Text = ((int)obj).ToString();
    }
    #endregion
  }
}
