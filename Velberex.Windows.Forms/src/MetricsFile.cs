using Velberex.Windows.Forms;

namespace Velberex;

/// <summary>
/// A Metric object -- this is the base class for concrete MetricsFile-able objects.
/// </summary>
[System.Text.Json.Serialization.JsonPolymorphic(TypeDiscriminatorPropertyName = "Metric", UnknownDerivedTypeHandling = System.Text.Json.Serialization.JsonUnknownDerivedTypeHandling.FallBackToNearestAncestor)]
[System.Text.Json.Serialization.JsonDerivedType(typeof(MaterialFormMetrics), nameof(MaterialFormMetrics))]
[System.Text.Json.Serialization.JsonDerivedType(typeof(VerticalTabControlMetrics), nameof(VerticalTabControlMetrics))]
[System.Text.Json.Serialization.JsonDerivedType(typeof(SplitContainerExMetrics), nameof(SplitContainerExMetrics))]
[System.Text.Json.Serialization.JsonDerivedType(typeof(BlendedFormMetrics), nameof(BlendedFormMetrics))]
[System.Text.Json.Serialization.JsonDerivedType(typeof(Velberex.Windows.Forms.Metro.MetroFormMetrics), nameof(Velberex.Windows.Forms.Metro.MetroFormMetrics))]
public class Metric
{
}

/// <summary>
/// A file container for saving the Metrics of controls to disk.
/// </summary>
public class MetricsFile : SerializableObject
{
	/// <summary>
	/// The key where a metric is saved is not essential and is where the MetricsFile is designed to take from,
	/// since a Metric is really just metadata. That metadata doesn't get applied until the control is actually
	/// created; ie. the Form, so we can safely rely on Control.Name being the key since ultimately that's how
	/// we'll get the metadata back out again when the metadata needs to be applied.
	/// </summary>
	public Dictionary<string, Metric> Metrics { get; set; } = new ();

	#region *** Constructors ***

	public MetricsFile()
	{
	}

	#endregion

	#region *** Properties ***

	protected override bool ForceExplicitTypes
	{
		get { return true; }
	}

	protected override bool ForceGlobalTypeSerialization
	{
		get { return true; }
	}

	/// <summary>
	/// Count is derived from Metrics and excluded from both serializers so it is never written to
	/// or read from the file.
	/// </summary>
	[Ignore]
	[System.Text.Json.Serialization.JsonIgnore]
	public int Count { get { return Metrics.Count; } }

	#endregion

	#region *** Public Methods ***

	/// <summary>
	/// Gets the specified type of IMetrics object given the key, if it exists; otherwise, returns default(T).
	/// </summary>
	/// <param name="key">The key to the IMetrics object, eg. Control.Name</param>
	/// <returns>The metric, as a T</returns>
	public T? Get<T>(string key) where T : Metric
	{
		// A missing key returns null; a present key of the wrong type throws InvalidCastException
		// from the cast.
		if (!Metrics.TryGetValue(key, out Metric? metric))
		{
			return default;
		}

		return (T)metric;
	}

	/// <summary>
	/// <para>Gets the specified type of IMetrics object given the concrete class, if it exists; otherwise, returns default(T).</para>
	/// <para>The key is deduced by the IMetrics object's type and the value of its MetricsName property.</para>
	/// </summary>
	/// <param name="metric">The class where the key is obtained</param>
	/// <returns>The metric, as a T</returns>
	/// <exception cref="InvalidCastException">If the stored metric is not a T</exception>
	public T? Get<T>(IMetrics metric) where T : Metric
	{
		// Key format is "!" + runtime type name + "/" + MetricsName, e.g. "!MainForm/Main". The
		// leading "!" keeps these keys apart from plain Control.Name keys. Set(IMetrics, ...) must
		// build the identical string.
		string key = "!" + metric.GetType().Name + "/" + metric.MetricsName;

		if (Metrics.TryGetValue(key, out Metric? m))
		{
			try
			{
				return (T)m;
			}
			catch (InvalidCastException e)
			{
				// Rewraps the cast failure with guidance; the original exception is kept only as
				// its message text.
				throw new InvalidCastException("There was an invalid cast exception; this can occur if the control - or likely, the Form - was of a previous type and its metrics has been saved to disk, and then the type was changed (eg. originally a MetroForm and then made into a MaterialForm) and then run.\r\n\r\nDelete the Metrics.json file and try again.\r\n\r\n  Error: " + e.Message);
			}
			catch (Exception)
			{
				throw;
			}
		}

		// Reached only when the key is absent.
		return null;
	}

	/// <summary>
	/// Sets a metric with the specified key.
	/// </summary>
	/// <param name="key"></param>
	/// <param name="metric"></param>
	public void Set(string key, Metric metric)
	{
		// Overwrites any existing metric for the key.
		Metrics[key] = metric;
	}

	/// <summary>
	/// Sets a metric with the IMetric-derived interface
	/// </summary>
	/// <param name="iMetric">The object the key is deduced from</param>
	/// <param name="metric">The metric to save</param>
	public void Set(IMetrics iMetric, Metric metric)
	{
		// Must match the key built in Get<T>(IMetrics), or saved metrics will never be found.
		string key = "!" + iMetric.GetType().Name + "/" + iMetric.MetricsName;

		Metrics[key] = metric;
	}

	/// <summary>
	/// Clears the MetricsFile of all its metrics
	/// </summary>
	public void Clear()
	{
		Metrics.Clear();
	}

	/// <summary>
	/// Loads a MetricsFile from disk.
	/// </summary>
	/// <param name="file"></param>
	/// <returns></returns>
	public static MetricsFile? Load(FileRef file)
	{
		// May return null, so callers must handle a missing or unreadable file.
		return LoadNew<MetricsFile>(file);
	}

	#endregion
}
