/*
 * Reads typed values out of a table whose cells are stored as ushort indices into a shared string
 * list, one row at a time and one column after another. A caller starts a row with CheckRow, which
 * resets that row's column cursor to 0 and checks the row's width against the first row. The
 * caller then chains Parse calls in column order; each one returns this object and delegates to a
 * private Set overload. Each Set gets the current cell text through PreSetCheckEmpty, directly or
 * through another Set, and converts it, falling back to a per-type value when the cell is blank or
 * out of range. It then advances the row's cursor in a finally block, so one column is consumed
 * per call even when reading fails. Conversion exceptions are caught and logged with the table
 * name and the row id from column 0.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.Common
{
    public class TableSerializer : ITableSerializer
    {
        /// <summary>
        /// Used only to label log messages.
        /// </summary>
        private string _tableName;
        /// <summary>
        /// Rows of cells; each ushort is an index into _stringCashe, where the cell's text is
        /// looked up.
        /// </summary>
        private readonly List<List<ushort>> _fieldStrings;
        /// <summary>
        /// Text list that the indices in _fieldStrings point into; column 0 of a row is also read
        /// from it as the row id.
        /// </summary>
        private readonly List<string> _stringCashe;
        /// <summary>
        /// One column cursor per row, sized once in the constructor; CheckRow resets an entry to 0
        /// and each Set or SkipField call moves it forward by one.
        /// </summary>
        private int[] _currentColumns;

        public int RowCount
        {
            get
            {
                // A null table counts as zero rows, which also makes the constructor allocate an
                // empty cursor array.
                if (null == _fieldStrings)
                {
                    return 0;
                }
                else
                {
                    return _fieldStrings.Count;
                }
            }
        }

        private int ColumnCount
        {
            get
            {
                // The first row defines the expected width; CheckRow and PreSetCheckEmpty compare
                // each row and cursor against it. An empty or null table gives 0, so every read
                // then fails the range check.
                if (null != _fieldStrings && _fieldStrings.Count > 0 && null != _fieldStrings[0])
                {
                    return _fieldStrings[0].Count;
                }
                else
                {
                    return 0;
                }
            }
        }

        public TableSerializer(string tableName, List<List<ushort>> tableContent, List<string> stringCashe)
        {
            _tableName = tableName;
            _fieldStrings = tableContent;
            // Relies on _fieldStrings being assigned first; the cursor array gets one entry per
            // row at construction and is not resized if the row list changes later.
            _currentColumns = new int[RowCount];
            _stringCashe = stringCashe;
        }

        /// <summary>
        /// Each Parse overload reads the row's current column into value and returns this, so calls
        /// chain in column order, for example CheckRow(3) followed by Parse(3, ref id).Parse(3, ref
        /// name).
        /// </summary>
        public ITableSerializer Parse(int lineIndex, ref int value)
        {
            Set(lineIndex, ref value);
            return this;
        }

        public ITableSerializer Parse(int lineIndex, ref uint value)
        {
            Set(lineIndex, ref value);
            return this;
        }

        public ITableSerializer Parse(int lineIndex, ref bool value)
        {
            Set(lineIndex, ref value);
            return this;
        }

        public ITableSerializer Parse(int lineIndex, ref long value)
        {
            Set(lineIndex, ref value);
            return this;
        }

        public ITableSerializer Parse(int lineIndex, ref ulong value)
        {
            Set(lineIndex, ref value);
            return this;
        }

        public ITableSerializer Parse(int lineIndex, ref float value)
        {
            Set(lineIndex, ref value);
            return this;
        }

        public ITableSerializer Parse(int lineIndex, ref string value)
        {
            Set(lineIndex, ref value);
            return this;
        }

        public ITableSerializer Parse(int lineIndex, ref string[] value)
        {
            Set(lineIndex, ref value);
            return this;
        }

        public ITableSerializer Parse(int lineIndex, ref int[] value)
        {
            Set(lineIndex, ref value);
            return this;
        }

        public ITableSerializer Parse(int lineIndex, ref float[] value)
        {
            Set(lineIndex, ref value);
            return this;
        }

        public ITableSerializer Parse(int lineIndex, ref Vector2 value)
        {
            Set(lineIndex, ref value);
            return this;
        }

        public ITableSerializer Parse(int lineIndex, ref Vector3 value)
        {
            Set(lineIndex, ref value);
            return this;
        }

        public ITableSerializer Parse(int lineIndex, ref Vector4 value)
        {
            Set(lineIndex, ref value);
            return this;
        }

        public ITableSerializer Parse(int lineIndex, ref Color value)
        {
            Set(lineIndex, ref value);
            return this;
        }

        /// <summary>
        /// For an enum T the cell text is converted by StringUtils.ToEnum with the given default as
        /// fallback; for any other T the value becomes the default and the column is still
        /// consumed.
        /// </summary>
        public ITableSerializer Parse<T>(int lineIndex, ref T value, T defualtEnumValue)
        {
            Set(lineIndex, ref value, defualtEnumValue);
            return this;
        }

        /// <summary>
        /// Array form of the enum read: the cell is split on '|' and each piece becomes one
        /// element.
        /// </summary>
        public ITableSerializer Parse<T>(int lineIndex, ref T[] value, T defualtEnumValue)
        {
            Set(lineIndex, ref value, defualtEnumValue);
            return this;
        }

        /// <summary>
        /// Consumes one column without reading it, keeping later Parse calls aligned with their
        /// columns.
        /// </summary>
        public void SkipField(int lineIndex)
        {
            EndParseColumn(lineIndex);
        }

        /// <summary>
        /// Call this before reading a row, since it is the only place a row's cursor is reset to 0.
        /// </summary>
        public bool CheckRow(int lineIndex)
        {
            // An out-of-range index is rejected before the cursor array is indexed, which would
            // otherwise throw.
            if (lineIndex < 0 || lineIndex >= _fieldStrings.Count)
            {
                LogManager.LogError("table[", _tableName, "] _fieldStrings[", lineIndex,
                                "][", 0, "], max row count[",
                                _fieldStrings.Count, "]");
                return false;
            }

            _currentColumns[lineIndex] = 0;

            // A row narrower or wider than the first row is rejected; after this failure the
            // cursor is left at 1, not 0.
            if (_fieldStrings[lineIndex].Count != ColumnCount)
            {
                LogManager.LogError("table[", _tableName, "] row[", lineIndex,
                    "], column count[", _fieldStrings[lineIndex].Count, "], max column count[", ColumnCount, "]");
                EndParseColumn(lineIndex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Fetches the text of the row's current cell without moving the cursor; callers advance it
        /// themselves. When the cursor is past the first row's width or this row's own width, it
        /// logs and returns false without touching subString. A null or empty cell also returns
        /// false, with no log, which the Set overloads treat as a blank field.
        /// </summary>
        bool PreSetCheckEmpty(int lineIndex, ref string subString)
        {
            if (_currentColumns[lineIndex] < 0 || _currentColumns[lineIndex] >= ColumnCount
                || _currentColumns[lineIndex] >= _fieldStrings[lineIndex].Count)
            {
                LogManager.LogError("table[", _tableName, "] id[", GetRowId(lineIndex), "] line[", lineIndex
                    , "], column[", _currentColumns[lineIndex], "], max column count[", ColumnCount, "]");
                return false;
            }

            subString = _stringCashe[_fieldStrings[lineIndex][_currentColumns[lineIndex]]];
            if (string.IsNullOrEmpty(subString))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// A blank cell gives -1; a conversion exception leaves value as it was, because the
        /// assignment never runs.
        /// </summary>
        private void Set(int lineIndex, ref int value)
        {
            try
            {
                string strResult = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref strResult))
                {
                    value = -1;
                    return;
                }

                value = StringUtils.ToInt(strResult);
            }
            catch (Exception ex)
            {
                // The log runs before the finally block, so it reports the column being read, not
                // the next one.
                LogManager.LogException("table[", _tableName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[",
                    lineIndex, "][", _currentColumns[lineIndex], "] because of ", ex);
            }
            finally
            {
                // Runs on the early return too, so a blank cell still consumes its column.
                EndParseColumn(lineIndex);
            }
        }

        /// <summary>
        /// A blank cell gives uint.MaxValue as the fallback.
        /// </summary>
        private void Set(int lineIndex, ref uint value)
        {
            try
            {
                string strResult = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref strResult))
                {
                    value = uint.MaxValue;
                    return;
                }

                value = StringUtils.ToUInt(strResult);
            }
            catch (Exception ex)
            {
                LogManager.LogException("table[", _tableName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[",
                    lineIndex, "][", _currentColumns[lineIndex], "] because of ", ex);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }

        /// <summary>
        /// Unlike the numeric readers, a blank bool cell is logged as an error before falling back
        /// to false.
        /// </summary>
        private void Set(int lineIndex, ref bool value)
        {
            try
            {
                string strResult = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref strResult))
                {
                    LogManager.LogError("table[", _tableName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[",
                        lineIndex, "][", _currentColumns[lineIndex],
                        "] string:", strResult);
                    value = false;
                    return;
                }

                value = StringUtils.ToBool(strResult);
            }
            catch (Exception ex)
            {
                LogManager.LogException("table[", _tableName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[",
                    lineIndex, "][", _currentColumns[lineIndex], "] because of ", ex);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }

        /// <summary>
        /// A blank cell gives 0 here and in the ulong and float readers, so a zero read cannot be
        /// told apart from a blank cell.
        /// </summary>
        private void Set(int lineIndex, ref long value)
        {
            try
            {
                string strResult = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref strResult))
                {
                    value = 0;
                    return;
                }

                value = StringUtils.ToLong(strResult);
            }
            catch (Exception ex)
            {
                LogManager.LogException("table[", _tableName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[",
                    lineIndex, "][", _currentColumns[lineIndex], "] because of ", ex);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }

        private void Set(int lineIndex, ref ulong value)
        {
            try
            {
                string strResult = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref strResult))
                {
                    value = 0;
                    return;
                }

                value = StringUtils.ToULong(strResult);
            }
            catch (Exception ex)
            {
                LogManager.LogException("table[", _tableName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[",
                    lineIndex, "][", _currentColumns[lineIndex], "] because of ", ex);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }

        private void Set(int lineIndex, ref float value)
        {
            try
            {
                string strResult = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref strResult))
                {
                    value = 0;
                    return;
                }

                value = StringUtils.ToFloat(strResult);
            }
            catch (Exception ex)
            {
                LogManager.LogException("table[", _tableName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[",
                    lineIndex, "][", _currentColumns[lineIndex], "] because of ", ex);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }
        
		private void Set(int lineIndex, ref double value)
        {
            try
            {
                string strResult = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref strResult))
                {
                    value = 0;
                    return;
                }

                value = StringUtils.ToFloat(strResult);
            }
            catch (Exception ex)
            {
                LogManager.LogException("table[", _tableName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[",
                    lineIndex, "][", _currentColumns[lineIndex], "] because of ", ex);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }

        /// <summary>
        /// value itself is passed to PreSetCheckEmpty, so on success the cached text is written
        /// straight into it; a failed check then replaces it with an empty string.
        /// </summary>
        private void Set(int lineIndex, ref string value)
        {
            try
            {
                if (!PreSetCheckEmpty(lineIndex, ref value))
                {
                    value = string.Empty;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException("table[", _tableName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[",
                    lineIndex, "][", _currentColumns[lineIndex], "] because of ", ex);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }


        /// <summary>
        /// Splits on '|' with empty pieces kept, so "a||b" gives three elements with an empty
        /// middle one; a blank cell gives an empty array.
        /// </summary>
        private void Set(int lineIndex, ref string[] value)
        {
            try
            {
                string strResult = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref strResult))
                {
                    value = new string[0];
                    return;
                }

                value = strResult.Split("|".ToCharArray());
            }
            catch (Exception ex)
            {
                LogManager.LogException("table[", _tableName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[",
                    lineIndex, "][", _currentColumns[lineIndex], "] because of ", ex);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }


        /// <summary>
        /// The '|' split and per-piece conversion are done by StringUtils.ToIntArray; a blank cell
        /// gives an empty array.
        /// </summary>
        private void Set(int lineIndex, ref int[] value)
        {
            try
            {
                string strResult = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref strResult))
                {
                    value = new int[0];
                    return;
                }

                value = StringUtils.ToIntArray(strResult, "|");
            }
            catch (Exception ex)
            {
                LogManager.LogException("table[", _tableName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[",
                    lineIndex, "][", _currentColumns[lineIndex], "] because of ", ex);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }

        private void Set(int lineIndex, ref float[] value)
        {
            try
            {
                string strResult = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref strResult))
                {
                    value = new float[0];
                    return;
                }

                var strings = strResult.Split("|".ToCharArray());
                // value is replaced before the loop, so an exception on a later piece leaves a
                // partly filled array, with zeros in the elements not reached.
                value = new float[strings.Length];
                for (int i = 0; i < strings.Length; ++i)
                {
                    // An empty piece, as in "1||2", is logged but still passed to ToFloat, whose
                    // result fills that element.
                    if (string.IsNullOrEmpty(strings[i]))
                    {
                        LogManager.LogError("table[", _tableName, "] id[", GetRowId(lineIndex),
                            " has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "]");
                    }

                    value[i] = StringUtils.ToFloat(strings[i]);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException("table[", _tableName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[",
                    lineIndex, "][", _currentColumns[lineIndex], "] because of ", ex);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }
        /// <summary>
        /// Needs exactly two '|'-separated numbers, for example "1.5|-2" gives (1.5, -2); a blank
        /// cell or any other piece count gives Vector2.zero.
        /// </summary>
        private void Set(int lineIndex, ref Vector2 value)
        {
            try
            {
                string strResult = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref strResult))
                {
                    value = Vector2.zero;
                    return;
                }

                var strings = strResult.Split("|".ToCharArray());
                if( 2 != strings.Length )
                {
                    LogManager.LogError("table[", _tableName, "] id[", GetRowId(lineIndex),
                         " is not a Vector2 in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex] + "]");
                    value = Vector2.zero;
                    return;
                }

                value = new Vector2(StringUtils.ToFloat(strings[0]), StringUtils.ToFloat(strings[1]));
            }
            catch (Exception ex)
            {
                LogManager.LogException("table[", _tableName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[",
                    lineIndex, "][", _currentColumns[lineIndex], "] because of ", ex);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }


        /// <summary>
        /// Same rule with exactly three pieces; "1|2" and "1|2|3|4" both give Vector3.zero.
        /// </summary>
        private void Set(int lineIndex, ref Vector3 value)
        {
            try
            {
                string strResult = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref strResult))
                {
                    value = Vector3.zero;
                    return;
                }

                var strings = strResult.Split("|".ToCharArray());
                if (3 != strings.Length)
                {
                    LogManager.LogError("table[", _tableName, "] id[", GetRowId(lineIndex),
                         " is not a Vector3 in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex] + "]");
                    value = Vector3.zero;
                    return;
                }

                value = new Vector3(StringUtils.ToFloat(strings[0]), StringUtils.ToFloat(strings[1]), StringUtils.ToFloat(strings[2]));
            }
            catch (Exception ex)
            {
                LogManager.LogException("table[", _tableName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[",
                    lineIndex, "][", _currentColumns[lineIndex], "] because of ", ex);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }


        /// <summary>
        /// Same rule with exactly four pieces, otherwise Vector4.zero.
        /// </summary>
        private void Set(int lineIndex, ref Vector4 value)
        {
            try
            {
                string strResult = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref strResult))
                {
                    value = Vector4.zero;
                    return;
                }

                var strings = strResult.Split("|".ToCharArray());
                if (4 != strings.Length)
                {
                    LogManager.LogError("table[", _tableName, "] id[", GetRowId(lineIndex),
                         " is not a Vector4 in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex] + "]");
                    value = Vector4.zero;
                    return;
                }

                value = new Vector4(StringUtils.ToFloat(strings[0]), StringUtils.ToFloat(strings[1]), StringUtils.ToFloat(strings[2]), StringUtils.ToFloat(strings[3]));
            }
            catch (Exception ex)
            {
                LogManager.LogException("table[", _tableName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[",
                    lineIndex, "][", _currentColumns[lineIndex], "] because of ", ex);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }

        /// <summary>
        /// A Color field is read as three 0–255 numbers separated by '|' and scaled into 0..1; for
        /// example "255|128|0" gives r=1, g≈0.502, b=0. Alpha is set to 1, so the colour is opaque.
        /// The inner Vector3 read advances the column, which is why this method has no finally of
        /// its own.
        /// </summary>
        private void Set(int lineIndex, ref Color value)
        {
            try
            {
                // The inner read overwrites this with zero for a blank or wrongly sized cell, so
                // such a cell ends up opaque black (0, 0, 0, 1). The starting ones remain only if
                // that read throws and catches its own exception, giving about 0.0039 per channel
                // after scaling.
                var color = Vector3.one;

                // This call consumes the column and catches its own exceptions, so the catch below
                // sees only errors from the scaling and channel assignments.
                Set(lineIndex, ref color);

                color *= (float)(1.0 / 255.0);
                value.r = color.x;
                value.g = color.y;
                value.b = color.z;
                value.a = 1f;
            }
            catch (Exception ex)
            {
                LogManager.LogException("table[", _tableName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[",
                    lineIndex, "][", _currentColumns[lineIndex], "] because of ", ex);
            }
        }

        private void Set<T>(int lineIndex, ref T value, T defualtEnumValue)
        {
            try
            {
                // The default is stored first, so each early return below, for a non-enum T or a
                // blank cell, leaves the default in value.
                value = defualtEnumValue;
                if (!typeof(T).IsEnum)
                {
                    return;
                }

                string strResult = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref strResult))
                {
                    return;
                }

                value = StringUtils.ToEnum<T>(strResult, defualtEnumValue);
            }
            catch (Exception ex)
            {
                LogManager.LogException("table[", _tableName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[",
                    lineIndex, "][", _currentColumns[lineIndex], "] because of ", ex);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }

        private void Set<T>(int lineIndex, ref T[] value, T defualtEnumValue)
        {
            try
            {
                string strResult = string.Empty;
                if (!PreSetCheckEmpty(lineIndex, ref strResult))
                {
                    value = new T[0];
                    return;
                }

                // Blankness is tested before the enum check, so a blank cell gives an empty array
                // for any T, while a non-blank cell with a non-enum T leaves value unchanged.
                if (!typeof(T).IsEnum)
                {
                    return;
                }

                var strings = strResult.Split("|".ToCharArray());
                value = new T[strings.Length];

                for (var i = 0; i < strings.Length; ++i)
                {
                    // Each element starts at the default, so an empty piece, as in "A||B", is
                    // logged and keeps the default instead of being converted.
                    value[i] = defualtEnumValue;

                    if (string.IsNullOrEmpty(strings[i]))
                    {
                        LogManager.LogError("table[", _tableName, "] id[", GetRowId(lineIndex),
                            " has invalid value in _fieldStrings[", lineIndex, "][", _currentColumns[lineIndex], "]");
                    }
                    else
                    {
                        value[i] = StringUtils.ToEnum(strings[i], defualtEnumValue);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException("table[", _tableName, "] id[", GetRowId(lineIndex), "] has invalid value in _fieldStrings[",
                    lineIndex, "][", _currentColumns[lineIndex], "] because of ", ex);
            }
            finally
            {
                EndParseColumn(lineIndex);
            }
        }

        /// <summary>
        /// No bound check here; a cursor moved past the row's end is caught by PreSetCheckEmpty on
        /// the next read, which then logs and falls back.
        /// </summary>
        void EndParseColumn(int lineIndex)
        {
            _currentColumns[lineIndex]++;
        }

        /// <summary>
        /// Row id for log messages, converted from the text of the row's column 0; -1 when the
        /// table is null or the row index is out of range.
        /// </summary>
        int GetRowId(int lineIndex)
        {
            if (null == _fieldStrings || lineIndex < 0 || lineIndex >= RowCount)
            {
                return -1;
            }

            return StringUtils.ToInt(_stringCashe[_fieldStrings[lineIndex][0]]);
        }
    }
}
