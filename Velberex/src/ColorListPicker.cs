using System.Collections.Generic;

namespace Velberex
{
    /// <summary>
    /// Keeps stops sorted by ascending Index so GetPair can binary search; stops with equal Index
    /// may sit side by side. Subclasses supply only InterpolateD, the blend between two values.
    /// </summary>
    public abstract class StopInterpolator<T> : IEnumerable<Stop<T>>
    {
        // User facing properties
        /// <summary>
        /// Defines the easing applied to the index across the full range of stops before the pair of stops is found. The easing specified when interpolating is still applied between the stops.
        /// </summary>
        /// <remarks>Taken into account when executing the Interpolate method.</remarks>
        public Easing RangeEasing { get; set; }

        /// <summary>
        /// Gets the highest Index of any stops in this interpolator.
        /// </summary>
        public double MaximumIndex { get; private set; }
        /// <summary>
        /// Gets the lowest Index of any stops in this interpolator.
        /// </summary>
        public double MinimumIndex { get; private set; }

        /// <summary>
        /// Gets the difference between the lowest and highest Index - how much space the stops take up between them. This can be zero if there is only one stop or multiple stops have the same Index.
        /// </summary>
        public double IndexRange { get { return MaximumIndex - MinimumIndex; } }

        /// <summary>
        /// Gets the number of stops in this interpolator.
        /// </summary>
        public int Count { get { return stops.Count; } }

        /// <summary>
        /// Gets a value interpolated between the left and right stops (found using GetPair) using this interpolator's InterpolateD method.
        /// </summary>
        /// <param name="index">The index to use as the middle value between the left and right stops.</param>
        /// <param name="easing">The easing to use on the normalised distance between the stops.</param>
        /// <returns>A value of type T, interpolated between the left and right stops.</returns>
        public T Interpolate(double index, Easing easing = Easing.Linear)
        {
            // RangeEasing remaps the raw index across the whole Minimum to Maximum span before the
            // pair is looked up, so it moves which stops are chosen, not just the blend between
            // them.
            if (RangeEasing != Easing.Linear)
            {
                index = EasingUtility.Ease(index, MinimumIndex, MaximumIndex, RangeEasing);
            }

            StopInterpolatorPair<T> pair = GetPair(index);

            //save computation by doing this
            double low = pair.Left?.Index ?? pair.Right?.Index ?? 0;
            // A missing side takes the Index of the side that was found, so the interval is zero;
            // one side is null only with a single stop, and with one stop both sides can't be
            // set unless they are the same stop.
            double interval = (pair.Right?.Index ?? low) - low;

            // Zero interval means both sides are the same stop, only one side was found, the stops
            // share an Index, or the list is empty, so a stored value is returned without blending;
            // an empty interpolator yields default(T).
            if (interval == 0) //avoid divide by zero
            {
                if (pair.Left != null)
                {
                    return pair.Left.Value;
                }

                if (pair.Right != null)
                {
                    return pair.Right.Value;
                }

                return default(T);
            }

            // For stops at 10 and 30 and index 15, normalised is (15 - 10) / 20 = 0.25.
            double normalised = (index - low) / interval; //map to 0 - 1 range

            T left = default(T);
            if (pair.Left != null)
            {
                left = pair.Left.Value;
            }

            T right = default(T);
            if (pair.Right != null)
            {
                right = pair.Right.Value;
            }

            return InterpolateD(left, right, normalised, easing);
        }

        /// <summary>
        /// Gets a pair of stops, the first to the left of the passed index (which may have the same Index as the passed index, or lower), and the second to the right of the passed index (which may have the same Index as well, or higher). This can also return null for the left or right pairs if no left/right pair could be found (only one stop on one side of the index).
        /// </summary>
        /// <param name="index">The index to search stops for.</param>
        /// <remarks>The pair and index passed are useful for many internal and external functions - in particular to check if there is only one stop that matches the index (the Left and Right values will equal).</remarks>
        /// <returns>A StopInterpolatorPair struct containing a Left, Right, LeftListIndex, RightListIndex, and Index member.</returns>
        public StopInterpolatorPair<T> GetPair(double index)
        {
            StopInterpolatorPair<T> pair = new StopInterpolatorPair<T>();

            pair.Index = index;

            // Shadows the Count property; holds the list size for this search only.
            int Count = stops.Count;

            if (Count == 0)
            {
                pair.LeftListIndex = -1;
                pair.RightListIndex = -1;
            }
            else if (Count == 1)
            {
                Stop<T> first = stops[0];
                // A single stop sets just one list index to -1 on a miss; the field on the side
                // that was found keeps its default of 0, which is the stop's real position.
                if (first._Index == index) //same index
                {
                    pair.Left = pair.Right = first;
                }
                else if (first._Index < index) //before
                {
                    pair.RightListIndex = -1;
                    pair.Left = first;
                }
                else //after
                {
                    pair.LeftListIndex = -1;
                    pair.Right = first;
                }
            }
            else
            {
                int min = 0;
                // max is exclusive, so middle stays within 0 to Count - 1.
                int max = Count;

                while (true)
                {
                    int middle = ((max - min) / 2) + min;
                    var stop = stops[middle];
                    double middleIndex = stop._Index;

                    if (middleIndex < index)
                    {
                        // An index past the last stop clamps to the last stop on both sides,
                        // giving a zero interval and a flat value.
                        if (middle == Count - 1)
                        {
                            //end of the list
                            pair.Left = pair.Right = stop;
                            pair.RightListIndex = pair.LeftListIndex = middle;
                            break;
                        }
                        else if (stops[middle + 1].Index >= index) //be more detailed
                        {
                            pair.Left = stop;
                            pair.LeftListIndex = middle;
                            pair.Right = stops[middle + 1];
                            pair.RightListIndex = middle + 1;
                            break;
                        }
                        else
                        {
                            // min moves to middle, not middle + 1; the neighbour check above has
                            // already excluded middle + 1 as the answer boundary.
                            min = middle;
                        }
                    }
                    else if (middleIndex > index)
                    {
                        // An index before the first stop clamps to the first stop on both sides.
                        if (middle == 0)
                        {
                            pair.Left = pair.Right = stop;
                            pair.RightListIndex = pair.LeftListIndex = 0;
                            break;
                        }
                        else if (stops[middle - 1]._Index <= index) //be more detailed
                        {
                            pair.Left = stops[middle - 1];
                            pair.LeftListIndex = middle - 1;
                            pair.Right = stop;
                            pair.RightListIndex = middle;
                            break;
                        }
                        else
                        {
                            max = middle;
                        }
                    }
                    else
                    {
                        // An exact match returns one stop on both sides; with duplicates it is
                        // whichever equal stop the search lands on first.
                        pair.Left = pair.Right = stop;
                        pair.RightListIndex = pair.LeftListIndex = middle;
                        break;
                    }
                }
            }

            return pair;
        }

        /// <summary>
        /// Adds a stop to the interpolator. If the collection is empty, this stop will be added. If it isn't, the stop will be inserted based on its index, to avoid invalid interpolation.
        /// </summary>
        /// <param name="index">The index of the stop to add.</param>
        /// <param name="value">The value of type T of the stop to add.</param>
        public Stop<T> AddStop(double index, T value)
        {
            Stop<T> added = new Stop<T>(index, value);

            if (stops.Count == 0)
            {
                // The first stop defines both ends of the range.
                MinimumIndex = MaximumIndex = index;

                stops.Add(added);

                return added;
            }

            if (stops.Count == 1)
            {
                Stop<T> current = stops[0];

                if (current.Index == added.Index)
                {
                    //adding a range
                    MinimumIndex = MaximumIndex = index;

                    stops.Add(added);
                }
                else if (current.Index < added.Index)
                {
                    MinimumIndex = current.Index;
                    MaximumIndex = added.Index;

                    stops.Add(added);
                }
                else
                {
                    MinimumIndex = added.Index;
                    MaximumIndex = current.Index;

                    stops.Insert(0, added);
                }

                return added;
            }

            // With two or more stops GetPair never returns null sides, so the Left and Right
            // checks below are safe to read.
            StopInterpolatorPair<T> stopPair = GetPair(index);

            if (index < MinimumIndex)
            {
                MinimumIndex = index;
            }

            if (index > MaximumIndex)
            {
                MaximumIndex = index;
            }

            // Only true when index is below every stop, since GetPair then returns the first stop
            // on both sides with LeftListIndex 0, so this inserts at the front.
            if (index < stopPair.Left.Index)
            {
                stops.Insert(stopPair.LeftListIndex, added);
            }
            else if (index > stopPair.Right.Index)
            {
                // Only true when index is above every stop; inserting after RightListIndex appends
                // at the end.
                stops.Insert(stopPair.RightListIndex + 1, added);
            }
            else
            {
                // Inside the range, or equal to an existing stop, the new stop goes right after
                // the left stop, which keeps the list sorted and places it after an equal Left.
                stops.Insert(stopPair.LeftListIndex + 1, added);
            }

            return added;
        }

        /// <summary>
        /// Removes all stops that have the passed index value.
        /// </summary>
        /// <param name="index">The index to search for.</param>
        public void RemoveStop(double index)
        {
            //recalculate
            double globalMin = double.MaxValue;
            double globalMax = double.MinValue;

            int Count = stops.Count;

            for (int stopIndex = 0; stopIndex < Count; stopIndex++)
            {
                Stop<T> stop = stops[stopIndex];

                if (stop.Index == index)
                {
                    stops.RemoveAt(stopIndex);
                    Count--;
                    // Step back so the element shifted into this slot is not skipped.
                    stopIndex--;
                }
                else
                {
                    if (stop.Index < globalMin)
                    {
                        globalMin = stop.Index;
                    }
                    if (stop.Index > globalMax)
                    {
                        globalMax = stop.Index;
                    }
                }
            }

            MaximumIndex = globalMax;
            MinimumIndex = globalMin;
        }

        /// <summary>
        /// Removes the first stop found with the same reference as the given stop.
        /// </summary>
        public void RemoveStop(Stop<T> stop)
        {
            //recalculate
            double globalMin = double.MaxValue;
            double globalMax = double.MinValue;

            int Count = stops.Count;

            for (int stopIndex = 0; stopIndex < Count; stopIndex++)
            {
                Stop<T> _stop = stops[stopIndex];

                // Reference equality; the loop keeps going, so every slot holding this same
                // instance is removed, not only the first.
                if (_stop == stop)
                {
                    stops.RemoveAt(stopIndex);
                    Count--;
                    stopIndex--;
                }
                else
                {
                    if (_stop.Index < globalMin)
                    {
                        globalMin = _stop.Index;
                    }
                    if (_stop.Index > globalMax)
                    {
                        globalMax = _stop.Index;
                    }
                }
            }

            MaximumIndex = globalMax;
            MinimumIndex = globalMin;
        }

        /// <summary>
        /// Gets an interpolated value between the stops based upon the interpolator type and map user specified easing and the internal easing of the stops, if any.
        /// </summary>
        /// <param name="start">The value to use at the left stop</param>
        /// <param name="end">The value to use at the right stop</param>
        /// <param name="interval">A normalised value representing the index / distance between the two stops</param>
        /// <param name="easing">The user specified easing, not the easing of the stops</param>
        protected abstract T InterpolateD(T start, T end, double interval, Easing easing);

        private List<Stop<T>> stops = new List<Stop<T>>();

        /// <summary>
        /// Yields by position from the live list; adding or removing stops while enumerating
        /// changes what is seen without throwing.
        /// </summary>
        public IEnumerator<Stop<T>> GetEnumerator()
        {
            for (int i = 0; i < stops.Count; i++)
            {
                yield return stops[i];
            }

        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// Represents a left and right pair of stops, and the left and right pair list indices.
    /// </summary>
    public struct StopInterpolatorPair<T>
    {
        /// <summary>
        /// The index that was searched for, after any RangeEasing.
        /// </summary>
        public double Index { get; set; }

        public Stop<T> Left { get; set; }
        public int LeftListIndex { get; set; }

        public Stop<T> Right { get; set; }
        public int RightListIndex { get; set; }
    }

    /// <summary>
    /// Defines a Stop used within an interpolator.
    /// </summary>
    /// <typeparam name="T">The type of value.</typeparam>
    [System.Diagnostics.DebuggerDisplay("{Value} (Index: {Index})")]
    public class Stop<T>
    {
        /// <summary>
        /// Index is internal and read-only from outside so callers can't reorder a stop and break
        /// the sorted list.
        /// </summary>
        internal double _Index;
        internal T _Value;

        /// <summary>
        /// A stop, containing a value and index used to map the value in a range.
        /// </summary>
        /// <param name="index">The index to map the stop at.</param>
        /// <param name="value">The value of the stop.</param>
        internal Stop(double index, T value)
        {
            this._Index = index;
            this._Value = value;
        }

        /// <summary>
        /// Gets the index of the stop.
        /// </summary>
        public double Index
        {
            get { return _Index; }
        }

        /// <summary>
        /// Gets or sets the value of the stop.
        /// </summary>
        public T Value
        {
            get { return _Value; }
            set { _Value = value; }
        }
    }
}
