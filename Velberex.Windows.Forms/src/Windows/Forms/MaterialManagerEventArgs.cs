using System.Collections.ObjectModel;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Velberex.Windows.Forms;

/// <summary>
///     Represents the options to include in the metrics when retrieving metrics for a <see cref="ListView" /> using <see cref="ApplyMetricsEventArgs.GetListViewColumns" />.
/// </summary>
[Flags]
public enum ListViewColumnMetrics
{
    /// <summary>
    ///     Specifies no metric options should be applied.
    /// </summary>
    None = 0b000,

    /// <summary>
    ///     Specifies that the column Width should be retrieved.
    /// </summary>
    Width = 0b001,

    /// <summary>
    ///     Specifies that the column TextAlign should be retrieved.
    /// </summary>
    TextAlign = 0b010,

    /// <summary>
    ///     Specifies a combination of the Width and TextAlign options.
    /// </summary>
    Common = Width | TextAlign,

    /// <summary>
    ///     Specifies that the column DisplayIndex should be retrieved.
    /// </summary>
    DisplayIndex = 0b100,

    /// <summary>
    ///     Specifies a combination of all metric options.
    /// </summary>
    All = Common | DisplayIndex
}

/// <summary>
///     Represents the event arguments for applying metrics when a form loads.
///     <para>
///         For more information, consult the <see cref="MaterialForm" /> documentation.
///     </para>
/// </summary>
public class ApplyMetricsEventArgs : EventArgs
{
    /// <summary>
    ///     Constructs a new instance from the given custom values.
    /// </summary>
    /// <param name="custom">The custom values to retrieve.</param>
    public ApplyMetricsEventArgs(Dictionary<string, object> custom) {
        // ReadOnlyDictionary wraps the given dictionary without copying it, so later changes to
        // that dictionary show through.
        this.Custom = new ReadOnlyDictionary<string, object>(custom);
    }

    /// <summary>
    ///     The empty <see cref="ApplyMetricsEventArgs" />.
    ///     <para>Should be used in-place of <c>null</c>.</para>
    /// </summary>
    public static readonly ApplyMetricsEventArgs Empty = new();

    /// <summary>
    ///     Constructs a new, empty instance.
    /// </summary>
    public ApplyMetricsEventArgs() {
        this.Custom = new ReadOnlyDictionary<string, object>(new Dictionary<string, object>());
    }

    /// <summary>
    ///     The custom key-value pairs deserialised from the underlying <see cref="Metrics.Metric.Custom" /> properties.
    ///     <para>To get these values, use <see cref="GetCustomValue{T}" />.</para>
    /// </summary>
    public ReadOnlyDictionary<string, object> Custom { get; init; }

    /// <summary>
    ///     Whether to cancel applying the metrics.
    /// </summary>
    public bool Cancel { get; set; }

    /// <summary>
    ///     Gets the value for the given key from the metric's <see cref="MaterialFormMetrics.Custom" />, or if no match, returns the default value.
    /// </summary>
    /// <param name="key">The key for which to find the value.</param>
    /// <param name="defaultValue">The default value to return if no match.</param>
    /// <typeparam name="T">The type of the custom object.</typeparam>
    /// <returns>The value of the key, or the default value if no key match was found.</returns>
    public T? GetCustomValue<T>(string key, T defaultValue = default!) {
        // Values read from Metrics.json are JsonNodes; values stored earlier in this session are the
        // objects themselves and are converted through JSON the same way. A null stored value
        // yields default(T), not defaultValue.
        if(this.Custom.TryGetValue(key, out object? value)) {
            return JsonSerializer.Deserialize<T>(value as JsonNode ?? JsonSerializer.SerializeToNode(value));
        }

        return defaultValue;
    }

    /// <summary>
    ///     Gets metrics for the given <see cref="ListView" />'s column, or if not provided, the column metrics to store.
    /// </summary>
    /// <param name="listView">The <see cref="ListView" /> whose columns will have their metrics retrieved.</param>
    /// <param name="options">One or more metric options to include in the store operation. The default is <see cref="ListViewColumnMetrics.Common" />.</param>
    /// <exception cref="InvalidOperationException">
    ///     Thrown when one or more columns have an empty or null <see cref="ColumnHeader.Name" />.
    ///     <para>
    ///         This is necessary to provide key's for the named <see cref="Custom" /> values.
    ///     </para>
    /// </exception>
    public void GetListViewColumns(ListView listView, ListViewColumnMetrics options = ListViewColumnMetrics.Common) {
        // With None, the list view and its columns are not examined at all.
        if(options is ListViewColumnMetrics.None) {
            return;
        }

        Form? form = listView.FindForm();

        // If either one fails IsAvailable, this logs a line and returns without changing any
        // column.
        if(!listView.IsAvailable() || !form.IsAvailable()) {
            WindowsFramework.Instance?.Log.Write("Couldn't get metrics for the ListView as it or its parent form is disposed, or WindowsFramework.Instance is null.");

            return;
        }

        foreach(ColumnHeader column in listView.Columns) {
            // Keys take the form "<ListView.Name>.<Column.Name>.<metric>", for example
            // "lvOrders.colDate.Width". The throw happens mid-loop, so columns before the unnamed
            // one have already been updated.
            if(!column.Name.Populated()) {
                throw new InvalidOperationException("All column headers within a ListView.Columns collection require their Name property to be set. You may need to do this manually in-code as for some reason it doesn't correctly apply when done via the WinForms designer.");
            }

            if((options & ListViewColumnMetrics.Width) == ListViewColumnMetrics.Width) {
                // The value is read as long and narrowed to int. The current width is the fallback
                // when the key is missing.
                column.Width = (int)this.GetCustomValue<long>($"{listView.Name}.{column.Name}.Width", column.Width);
            }

            if((options & ListViewColumnMetrics.TextAlign) == ListViewColumnMetrics.TextAlign) {
                column.TextAlign = this.GetCustomValue($"{listView.Name}.{column.Name}.TextAlign", column.TextAlign);
            }
        }

        if((options & ListViewColumnMetrics.DisplayIndex) == ListViewColumnMetrics.DisplayIndex) {
            // Applied in ascending order of the stored index so that each assignment does not
            // disturb the positions already placed.
            foreach(ColumnHeader column in listView.Columns.Cast<ColumnHeader>().OrderBy(c => this.GetCustomValue<long>($"{listView.Name}.{c.Name}.DisplayIndex", c.DisplayIndex)).ToList()) {
                column.DisplayIndex = (int)this.GetCustomValue<long>($"{listView.Name}.{column.Name}.DisplayIndex", column.DisplayIndex);
            }
        }
    }
}

/// <summary>
///     Represents the event arguments for storing metrics when a form closes.
///     <para>
///         For more information, consult the <see cref="MaterialForm" /> documentation.
///     </para>
/// </summary>
public class StoreMetricsEventArgs : EventArgs
{
    /// <summary>
    ///     Specifies an empty instance, to be used instead of <c>null</c>.
    /// </summary>
    public static readonly StoreMetricsEventArgs Empty = new();

    /// <summary>
    ///     The custom key-value pairs that will be serialised into the underlying <see cref="Metrics.Metric.Custom" /> property.
    /// </summary>
    public Dictionary<string, object> Custom { get; set; } = new();

    /// <summary>
    ///     Whether to cancel storing the metrics.
    /// </summary>
    public bool Cancel { get; set; }

    /// <summary>
    ///     Specifies whether <see cref="Custom" /> should be serialised.
    /// </summary>
    /// <returns>
    ///     <seealso cref="Custom" /> is <c>null</c> or its <see cref="Dictionary{TKey,TValue}.Count" /> is <c>0</c> then <c>false</c>; otherwise <c>true</c>.
    /// </returns>
    public bool ShouldSerializeCustom() {
        // Custom has a public setter, so it can be null. Both null and empty mean there is nothing
        // to store.
        return this.Custom is not null && this.Custom.Count > 0;
    }

    /// <summary>
    ///     Adds metrics for the given <see cref="ListView" />'s columns.
    /// </summary>
    /// <param name="listView">The <see cref="ListView" /> whose columns will have their metrics added to the <see cref="Custom" /> collection.</param>
    /// <param name="options">One or more metric options to include in the store operation. The default is <see cref="ListViewColumnMetrics.Common" />.</param>
    /// <exception cref="InvalidOperationException">Thrown when one or more columns have an empty or null <see cref="ColumnHeader.Name" />.</exception>
    public void AddListViewColumns(ListView listView, ListViewColumnMetrics options = ListViewColumnMetrics.Common) {
        // With None, nothing is added to Custom.
        if(options is ListViewColumnMetrics.None) {
            return;
        }

        Form? form = listView.FindForm();

        if(!listView.IsAvailable() || !form.IsAvailable()) {
            WindowsFramework.Instance?.Log.Write("Couldn't persist metrics for the ListView as it or its parent form is disposed, or WindowsFramework.Instance is null.");

            return;
        }

        foreach(ColumnHeader column in listView.Columns) {
            if(!column.Name.Populated()) {
                throw new InvalidOperationException("All column headers within a ListView.Columns collection require their Name property to be set. You may need to do this manually in-code as for some reason it doesn't correctly apply when done via the WinForms designer.");
            }

            if((options & ListViewColumnMetrics.DisplayIndex) == ListViewColumnMetrics.DisplayIndex) {
                // Dictionary.Add throws on a duplicate key. Calling this twice for one list view,
                // or for two list views with the same Name, fails on the first repeated column.
                this.Custom.Add($"{listView.Name}.{column.Name}.DisplayIndex", column.DisplayIndex);
            }

            if((options & ListViewColumnMetrics.Width) == ListViewColumnMetrics.Width) {
                this.Custom.Add($"{listView.Name}.{column.Name}.Width", column.Width);
            }

            if((options & ListViewColumnMetrics.TextAlign) == ListViewColumnMetrics.TextAlign) {
                this.Custom.Add($"{listView.Name}.{column.Name}.TextAlign", column.TextAlign);
            }
        }
    }
}
