/*
 * Defines a typed DataSet with a nested table of string columns, grouped by the prefixes fs, in
 * and out and the suffixes day, month, year and all. It also defines a row class with typed string
 * accessors, and a typed row-change event. The table creates its columns in InitClass and keeps a
 * field for each one; InitVars re-binds those fields by column name, which Clone relies on. Rows
 * the table creates come from NewRowFromBuilder, so the four overridden On* methods can cast each
 * event's row to fire_status1Row before raising the typed events. Every value is stored as text,
 * so callers that need numbers must parse them.
 */
namespace Cremation {
    using System;
    using System.Data;
    
    
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Diagnostics.DebuggerStepThrough()]
    public partial class ds_work : DataSet {
        [global::System.Diagnostics.DebuggerStepThrough()]
        public partial class fire_status1DataTable : DataTable, global::System.Collections.IEnumerable {
            /// <summary>
            /// Cached references to the columns created in InitClass, one field per column. The
            /// Column properties and the row accessors read these fields instead of looking columns
            /// up by name each time. The fields stay null until InitClass or InitVars assigns them,
            /// and InitVars must run again whenever the table's column objects are replaced, as
            /// Clone does. The fs_ fields come first, at argument positions 0 to 3 of
            /// Addfire_status1Row, and each group of four keeps the order day, month, year, all.
            /// </summary>
            private global::System.Data.DataColumn columnfs_total_day;
            
            private global::System.Data.DataColumn columnfs_total_month;
            
            private global::System.Data.DataColumn columnfs_total_year;
            
            private global::System.Data.DataColumn columnfs_total_all;
            
            /// <summary>
            /// The in_ groups take argument positions 4 to 23 of Addfire_status1Row in five blocks
            /// of four: total, adult, kids, baby, open. in_total_day through in_total_all are
            /// positions 4 to 7.
            /// </summary>
            private global::System.Data.DataColumn columnin_total_day;
            
            private global::System.Data.DataColumn columnin_total_month;
            
            private global::System.Data.DataColumn columnin_total_year;
            
            private global::System.Data.DataColumn columnin_total_all;
            
            /// <summary>
            /// in_adult_day through in_adult_all sit at positions 8 to 11 of both the column order
            /// and the argument list.
            /// </summary>
            private global::System.Data.DataColumn columnin_adult_day;
            
            private global::System.Data.DataColumn columnin_adult_month;
            
            private global::System.Data.DataColumn columnin_adult_year;
            
            private global::System.Data.DataColumn columnin_adult_all;
            
            /// <summary>
            /// in_kids_day through in_kids_all sit at positions 12 to 15.
            /// </summary>
            private global::System.Data.DataColumn columnin_kids_day;
            
            private global::System.Data.DataColumn columnin_kids_month;
            
            private global::System.Data.DataColumn columnin_kids_year;
            
            private global::System.Data.DataColumn columnin_kids_all;
            
            /// <summary>
            /// in_baby_day through in_baby_all sit at positions 16 to 19.
            /// </summary>
            private global::System.Data.DataColumn columnin_baby_day;
            
            private global::System.Data.DataColumn columnin_baby_month;
            
            private global::System.Data.DataColumn columnin_baby_year;
            
            private global::System.Data.DataColumn columnin_baby_all;
            
            /// <summary>
            /// in_open_day through in_open_all sit at positions 20 to 23, ending the in_ half of
            /// the columns.
            /// </summary>
            private global::System.Data.DataColumn columnin_open_day;
            
            private global::System.Data.DataColumn columnin_open_month;
            
            private global::System.Data.DataColumn columnin_open_year;
            
            private global::System.Data.DataColumn columnin_open_all;
            
            /// <summary>
            /// The out_ groups mirror the in_ groups in the same block order at positions 24 to 43.
            /// out_total_day through out_total_all are positions 24 to 27.
            /// </summary>
            private global::System.Data.DataColumn columnout_total_day;
            
            private global::System.Data.DataColumn columnout_total_month;
            
            private global::System.Data.DataColumn columnout_total_year;
            
            private global::System.Data.DataColumn columnout_total_all;
            
            /// <summary>
            /// out_adult_day through out_adult_all sit at positions 28 to 31.
            /// </summary>
            private global::System.Data.DataColumn columnout_adult_day;
            
            private global::System.Data.DataColumn columnout_adult_month;
            
            private global::System.Data.DataColumn columnout_adult_year;
            
            private global::System.Data.DataColumn columnout_adult_all;
            
            /// <summary>
            /// out_kids_day through out_kids_all sit at positions 32 to 35.
            /// </summary>
            private global::System.Data.DataColumn columnout_kids_day;
            
            private global::System.Data.DataColumn columnout_kids_month;
            
            private global::System.Data.DataColumn columnout_kids_year;
            
            private global::System.Data.DataColumn columnout_kids_all;
            
            /// <summary>
            /// out_baby_day through out_baby_all sit at positions 36 to 39, both in InitClass and
            /// in columnValuesArray.
            /// </summary>
            private global::System.Data.DataColumn columnout_baby_day;
            
            private global::System.Data.DataColumn columnout_baby_month;
            
            private global::System.Data.DataColumn columnout_baby_year;
            
            private global::System.Data.DataColumn columnout_baby_all;
            
            /// <summary>
            /// out_open_day through out_open_all are the last block, positions 40 to 43;
            /// out_open_all is the final element of columnValuesArray.
            /// </summary>
            private global::System.Data.DataColumn columnout_open_day;
            
            private global::System.Data.DataColumn columnout_open_month;
            
            private global::System.Data.DataColumn columnout_open_year;
            
            private global::System.Data.DataColumn columnout_open_all;
            
            /// <summary>
            /// Exposes a cached column so callers can index rows, build filter expressions or bind
            /// controls without spelling the column name. It returns whatever InitClass or InitVars
            /// last stored, so it is null before either has run.
            /// </summary>
            public global::System.Data.DataColumn fs_total_dayColumn {
                get {
                    return this.columnfs_total_day;
                }
            }
            
            public global::System.Data.DataColumn fs_total_monthColumn {
                get {
                    return this.columnfs_total_month;
                }
            }
            
            public global::System.Data.DataColumn fs_total_yearColumn {
                get {
                    return this.columnfs_total_year;
                }
            }
            
            public global::System.Data.DataColumn fs_total_allColumn {
                get {
                    return this.columnfs_total_all;
                }
            }
            
            /// <summary>
            /// The in_ Column properties follow the same pattern; each returns the field that
            /// InitVars re-binds after Clone.
            /// </summary>
            public global::System.Data.DataColumn in_total_dayColumn {
                get {
                    return this.columnin_total_day;
                }
            }
            
            public global::System.Data.DataColumn in_total_monthColumn {
                get {
                    return this.columnin_total_month;
                }
            }
            
            public global::System.Data.DataColumn in_total_yearColumn {
                get {
                    return this.columnin_total_year;
                }
            }
            
            public global::System.Data.DataColumn in_total_allColumn {
                get {
                    return this.columnin_total_all;
                }
            }
            
            public global::System.Data.DataColumn in_adult_dayColumn {
                get {
                    return this.columnin_adult_day;
                }
            }
            
            public global::System.Data.DataColumn in_adult_monthColumn {
                get {
                    return this.columnin_adult_month;
                }
            }
            
            public global::System.Data.DataColumn in_adult_yearColumn {
                get {
                    return this.columnin_adult_year;
                }
            }
            
            public global::System.Data.DataColumn in_adult_allColumn {
                get {
                    return this.columnin_adult_all;
                }
            }
            
            public global::System.Data.DataColumn in_kids_dayColumn {
                get {
                    return this.columnin_kids_day;
                }
            }
            
            public global::System.Data.DataColumn in_kids_monthColumn {
                get {
                    return this.columnin_kids_month;
                }
            }
            
            public global::System.Data.DataColumn in_kids_yearColumn {
                get {
                    return this.columnin_kids_year;
                }
            }
            
            public global::System.Data.DataColumn in_kids_allColumn {
                get {
                    return this.columnin_kids_all;
                }
            }
            
            public global::System.Data.DataColumn in_baby_dayColumn {
                get {
                    return this.columnin_baby_day;
                }
            }
            
            public global::System.Data.DataColumn in_baby_monthColumn {
                get {
                    return this.columnin_baby_month;
                }
            }
            
            public global::System.Data.DataColumn in_baby_yearColumn {
                get {
                    return this.columnin_baby_year;
                }
            }
            
            public global::System.Data.DataColumn in_baby_allColumn {
                get {
                    return this.columnin_baby_all;
                }
            }
            
            public global::System.Data.DataColumn in_open_dayColumn {
                get {
                    return this.columnin_open_day;
                }
            }
            
            public global::System.Data.DataColumn in_open_monthColumn {
                get {
                    return this.columnin_open_month;
                }
            }
            
            public global::System.Data.DataColumn in_open_yearColumn {
                get {
                    return this.columnin_open_year;
                }
            }
            
            public global::System.Data.DataColumn in_open_allColumn {
                get {
                    return this.columnin_open_all;
                }
            }
            
            /// <summary>
            /// The out_ Column properties follow the same pattern, in the same day, month, year,
            /// all order as their fields.
            /// </summary>
            public global::System.Data.DataColumn out_total_dayColumn {
                get {
                    return this.columnout_total_day;
                }
            }
            
            public global::System.Data.DataColumn out_total_monthColumn {
                get {
                    return this.columnout_total_month;
                }
            }
            
            public global::System.Data.DataColumn out_total_yearColumn {
                get {
                    return this.columnout_total_year;
                }
            }
            
            public global::System.Data.DataColumn out_total_allColumn {
                get {
                    return this.columnout_total_all;
                }
            }
            
            public global::System.Data.DataColumn out_adult_dayColumn {
                get {
                    return this.columnout_adult_day;
                }
            }
            
            public global::System.Data.DataColumn out_adult_monthColumn {
                get {
                    return this.columnout_adult_month;
                }
            }
            
            public global::System.Data.DataColumn out_adult_yearColumn {
                get {
                    return this.columnout_adult_year;
                }
            }
            
            public global::System.Data.DataColumn out_adult_allColumn {
                get {
                    return this.columnout_adult_all;
                }
            }
            
            public global::System.Data.DataColumn out_kids_dayColumn {
                get {
                    return this.columnout_kids_day;
                }
            }
            
            public global::System.Data.DataColumn out_kids_monthColumn {
                get {
                    return this.columnout_kids_month;
                }
            }
            
            public global::System.Data.DataColumn out_kids_yearColumn {
                get {
                    return this.columnout_kids_year;
                }
            }
            
            public global::System.Data.DataColumn out_kids_allColumn {
                get {
                    return this.columnout_kids_all;
                }
            }
            
            /// <summary>
            /// Raised from OnRowChanging after the base RowChanging event and before the proposed
            /// values are applied. A handler that throws aborts the add or edit that triggered it.
            /// </summary>
            public event fire_status1RowChangeEventHandler fire_status1RowChanging;
            
            /// <summary>
            /// Typed counterpart of RowChanged. It is raised from OnRowChanged after the base
            /// event, once the change is made.
            /// </summary>
            public event fire_status1RowChangeEventHandler fire_status1RowChanged;
            
            /// <summary>
            /// Raised from OnRowDeleted once the row is marked deleted. Reading the row's typed
            /// properties then throws DeletedRowInaccessibleException, because a deleted row has no
            /// current values.
            /// </summary>
            public event fire_status1RowChangeEventHandler fire_status1RowDeleted;
            
            /// <summary>
            /// Raised from OnRowDeleting before the delete takes effect, while the row's values can
            /// still be read.
            /// </summary>
            public event fire_status1RowChangeEventHandler fire_status1RowDeleting;
            
            /// <summary>
            /// Appends a row made by Newfire_status1Row after its properties are filled. Rows.Add
            /// throws if the row already belongs to a table, and it raises the add events that
            /// OnRowChanging and OnRowChanged forward.
            /// </summary>
            public void Addfire_status1Row(fire_status1Row row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Creates, fills and appends a row in one call, taking one string per column.
            /// Parameter order is the only link between an argument and its column. For example,
            /// swapping in_kids_day and in_baby_day at a call site stores each value in the other's
            /// column without any error.
            /// </summary>
            public fire_status1Row Addfire_status1Row(string fs_total_day, string fs_total_month, string fs_total_year, string fs_total_all, string in_total_day, string in_total_month, string in_total_year, string in_total_all, string in_adult_day, string in_adult_month, string in_adult_year, string in_adult_all, string in_kids_day, string in_kids_month, string in_kids_year, string in_kids_all, string in_baby_day, string in_baby_month, string in_baby_year, string in_baby_all, string in_open_day, string in_open_month, string in_open_year, string in_open_all, string out_total_day, string out_total_month, string out_total_year, string out_total_all, string out_adult_day, string out_adult_month, string out_adult_year, string out_adult_all, string out_kids_day, string out_kids_month, string out_kids_year, string out_kids_all, string out_baby_day, string out_baby_month, string out_baby_year, string out_baby_all, string out_open_day, string out_open_month, string out_open_year, string out_open_all) {
                // NewRow goes through NewRowFromBuilder, so this cast yields a detached
                // fire_status1Row that holds each column's default value.
                fire_status1Row rowfire_status1Row = ((fire_status1Row)(this.NewRow()));
                // Element i is written to column i, so this list must follow the column order
                // built in InitClass exactly. There are 44 entries for 44 columns: fs_total_all is
                // at index 3, in_total_day at 4, out_total_day at 24 and out_open_all at 43.
                object[] columnValuesArray = new object[] {
                        fs_total_day,
                        fs_total_month,
                        fs_total_year,
                        fs_total_all,
                        in_total_day,
                        in_total_month,
                        in_total_year,
                        in_total_all,
                        in_adult_day,
                        in_adult_month,
                        in_adult_year,
                        in_adult_all,
                        in_kids_day,
                        in_kids_month,
                        in_kids_year,
                        in_kids_all,
                        in_baby_day,
                        in_baby_month,
                        in_baby_year,
                        in_baby_all,
                        in_open_day,
                        in_open_month,
                        in_open_year,
                        in_open_all,
                        out_total_day,
                        out_total_month,
                        out_total_year,
                        out_total_all,
                        out_adult_day,
                        out_adult_month,
                        out_adult_year,
                        out_adult_all,
                        out_kids_day,
                        out_kids_month,
                        out_kids_year,
                        out_kids_all,
                        out_baby_day,
                        out_baby_month,
                        out_baby_year,
                        out_baby_all,
                        out_open_day,
                        out_open_month,
                        out_open_year,
                        out_open_all};
                // Writes every column at once while the row is still detached. An array longer
                // than the column count throws. A column added in InitClass without a matching
                // entry here keeps its default value in rows built by this method.
                rowfire_status1Row.ItemArray = columnValuesArray;
                // Only at this point does the row join the table, which raises the add events that
                // reach the typed events with DataRowAction.Add.
                this.Rows.Add(rowfire_status1Row);
                // Returns the now-attached row so the caller can keep it for later edits, or pass
                // it to Removefire_status1Row.
                return rowfire_status1Row;
            }
            
            /// <summary>
            /// Implements IEnumerable so the table can be used directly in foreach, with rows cast
            /// to fire_status1Row by the loop variable. Rows still in the collection after Delete
            /// are included, and their typed properties throw until AcceptChanges removes them.
            /// </summary>
            public System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            /// <summary>
            /// Copies the schema without any rows. base.Clone builds the copy through
            /// CreateInstance and adds copies of the columns, but it does not know about this
            /// class's cached column fields.
            /// </summary>
            public override DataTable Clone() {
                fire_status1DataTable cln = ((fire_status1DataTable)(base.Clone()));
                // Points the clone's cached fields at the clone's own columns, found by name.
                // Without this step, the clone's Column properties and row accessors would not
                // refer to columns in its own Columns collection.
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// Called by the base class when it needs an empty table of the same type, as in Clone,
            /// so the copy is a fire_status1DataTable and the cast in Clone holds.
            /// </summary>
            protected override DataTable CreateInstance() {
                return new fire_status1DataTable();
            }
            
            /// <summary>
            /// Re-reads every cached column field from the current Columns collection by name. The
            /// string indexer returns null for a name that is not present, so a missing column
            /// leaves its field null here, and the failure shows up only when an accessor later
            /// uses that field.
            /// </summary>
            internal void InitVars() {
                this.columnfs_total_day = base.Columns["fs_total_day"];
                this.columnfs_total_month = base.Columns["fs_total_month"];
                this.columnfs_total_year = base.Columns["fs_total_year"];
                this.columnfs_total_all = base.Columns["fs_total_all"];
                this.columnin_total_day = base.Columns["in_total_day"];
                this.columnin_total_month = base.Columns["in_total_month"];
                this.columnin_total_year = base.Columns["in_total_year"];
                this.columnin_total_all = base.Columns["in_total_all"];
                this.columnin_adult_day = base.Columns["in_adult_day"];
                this.columnin_adult_month = base.Columns["in_adult_month"];
                this.columnin_adult_year = base.Columns["in_adult_year"];
                this.columnin_adult_all = base.Columns["in_adult_all"];
                this.columnin_kids_day = base.Columns["in_kids_day"];
                this.columnin_kids_month = base.Columns["in_kids_month"];
                this.columnin_kids_year = base.Columns["in_kids_year"];
                this.columnin_kids_all = base.Columns["in_kids_all"];
                this.columnin_baby_day = base.Columns["in_baby_day"];
                this.columnin_baby_month = base.Columns["in_baby_month"];
                this.columnin_baby_year = base.Columns["in_baby_year"];
                this.columnin_baby_all = base.Columns["in_baby_all"];
                this.columnin_open_day = base.Columns["in_open_day"];
                this.columnin_open_month = base.Columns["in_open_month"];
                this.columnin_open_year = base.Columns["in_open_year"];
                this.columnin_open_all = base.Columns["in_open_all"];
                this.columnout_total_day = base.Columns["out_total_day"];
                this.columnout_total_month = base.Columns["out_total_month"];
                this.columnout_total_year = base.Columns["out_total_year"];
                this.columnout_total_all = base.Columns["out_total_all"];
                this.columnout_adult_day = base.Columns["out_adult_day"];
                this.columnout_adult_month = base.Columns["out_adult_month"];
                this.columnout_adult_year = base.Columns["out_adult_year"];
                this.columnout_adult_all = base.Columns["out_adult_all"];
                this.columnout_kids_day = base.Columns["out_kids_day"];
                this.columnout_kids_month = base.Columns["out_kids_month"];
                this.columnout_kids_year = base.Columns["out_kids_year"];
                this.columnout_kids_all = base.Columns["out_kids_all"];
                this.columnout_baby_day = base.Columns["out_baby_day"];
                this.columnout_baby_month = base.Columns["out_baby_month"];
                this.columnout_baby_year = base.Columns["out_baby_year"];
                this.columnout_baby_all = base.Columns["out_baby_all"];
                this.columnout_open_day = base.Columns["out_open_day"];
                this.columnout_open_month = base.Columns["out_open_month"];
                this.columnout_open_year = base.Columns["out_open_year"];
                this.columnout_open_all = base.Columns["out_open_all"];
            }
            
            /// <summary>
            /// Builds the schema. Each column is a string column with no expression, mapped as an
            /// XML element, and columns are appended in the fixed order that Addfire_status1Row and
            /// ItemArray depend on. New column objects are created on every call, so running it on
            /// a table that already holds these names makes Columns.Add throw
            /// DuplicateNameException.
            /// </summary>
            private void InitClass() {
                // The null argument is the column expression, so values are stored rather than
                // computed. MappingType.Element makes WriteXml write the value as a child element
                // named after the column.
                this.columnfs_total_day = new global::System.Data.DataColumn("fs_total_day", typeof(string), null, global::System.Data.MappingType.Element);
                // Each column is appended right after it is created. Starting from an empty
                // collection, fs_total_day takes ordinal 0 and every later pair takes the next
                // ordinal.
                base.Columns.Add(this.columnfs_total_day);
                this.columnfs_total_month = new global::System.Data.DataColumn("fs_total_month", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnfs_total_month);
                this.columnfs_total_year = new global::System.Data.DataColumn("fs_total_year", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnfs_total_year);
                this.columnfs_total_all = new global::System.Data.DataColumn("fs_total_all", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnfs_total_all);
                this.columnin_total_day = new global::System.Data.DataColumn("in_total_day", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnin_total_day);
                this.columnin_total_month = new global::System.Data.DataColumn("in_total_month", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnin_total_month);
                this.columnin_total_year = new global::System.Data.DataColumn("in_total_year", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnin_total_year);
                this.columnin_total_all = new global::System.Data.DataColumn("in_total_all", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnin_total_all);
                this.columnin_adult_day = new global::System.Data.DataColumn("in_adult_day", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnin_adult_day);
                this.columnin_adult_month = new global::System.Data.DataColumn("in_adult_month", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnin_adult_month);
                this.columnin_adult_year = new global::System.Data.DataColumn("in_adult_year", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnin_adult_year);
                this.columnin_adult_all = new global::System.Data.DataColumn("in_adult_all", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnin_adult_all);
                this.columnin_kids_day = new global::System.Data.DataColumn("in_kids_day", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnin_kids_day);
                this.columnin_kids_month = new global::System.Data.DataColumn("in_kids_month", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnin_kids_month);
                this.columnin_kids_year = new global::System.Data.DataColumn("in_kids_year", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnin_kids_year);
                this.columnin_kids_all = new global::System.Data.DataColumn("in_kids_all", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnin_kids_all);
                this.columnin_baby_day = new global::System.Data.DataColumn("in_baby_day", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnin_baby_day);
                this.columnin_baby_month = new global::System.Data.DataColumn("in_baby_month", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnin_baby_month);
                this.columnin_baby_year = new global::System.Data.DataColumn("in_baby_year", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnin_baby_year);
                this.columnin_baby_all = new global::System.Data.DataColumn("in_baby_all", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnin_baby_all);
                this.columnin_open_day = new global::System.Data.DataColumn("in_open_day", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnin_open_day);
                this.columnin_open_month = new global::System.Data.DataColumn("in_open_month", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnin_open_month);
                this.columnin_open_year = new global::System.Data.DataColumn("in_open_year", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnin_open_year);
                this.columnin_open_all = new global::System.Data.DataColumn("in_open_all", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnin_open_all);
                // The out_ block starts here, at ordinal 24 when the collection started empty,
                // directly after in_open_all at 23.
                this.columnout_total_day = new global::System.Data.DataColumn("out_total_day", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnout_total_day);
                this.columnout_total_month = new global::System.Data.DataColumn("out_total_month", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnout_total_month);
                this.columnout_total_year = new global::System.Data.DataColumn("out_total_year", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnout_total_year);
                this.columnout_total_all = new global::System.Data.DataColumn("out_total_all", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnout_total_all);
                this.columnout_adult_day = new global::System.Data.DataColumn("out_adult_day", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnout_adult_day);
                this.columnout_adult_month = new global::System.Data.DataColumn("out_adult_month", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnout_adult_month);
                this.columnout_adult_year = new global::System.Data.DataColumn("out_adult_year", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnout_adult_year);
                this.columnout_adult_all = new global::System.Data.DataColumn("out_adult_all", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnout_adult_all);
                this.columnout_kids_day = new global::System.Data.DataColumn("out_kids_day", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnout_kids_day);
                this.columnout_kids_month = new global::System.Data.DataColumn("out_kids_month", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnout_kids_month);
                this.columnout_kids_year = new global::System.Data.DataColumn("out_kids_year", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnout_kids_year);
                this.columnout_kids_all = new global::System.Data.DataColumn("out_kids_all", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnout_kids_all);
                this.columnout_baby_day = new global::System.Data.DataColumn("out_baby_day", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnout_baby_day);
                this.columnout_baby_month = new global::System.Data.DataColumn("out_baby_month", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnout_baby_month);
                this.columnout_baby_year = new global::System.Data.DataColumn("out_baby_year", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnout_baby_year);
                this.columnout_baby_all = new global::System.Data.DataColumn("out_baby_all", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnout_baby_all);
                this.columnout_open_day = new global::System.Data.DataColumn("out_open_day", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnout_open_day);
                this.columnout_open_month = new global::System.Data.DataColumn("out_open_month", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnout_open_month);
                this.columnout_open_year = new global::System.Data.DataColumn("out_open_year", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnout_open_year);
                // out_open_all is appended last, at ordinal 43, which matches the final element of
                // columnValuesArray in Addfire_status1Row.
                this.columnout_open_all = new global::System.Data.DataColumn("out_open_all", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnout_open_all);
            }
            
            /// <summary>
            /// Returns a detached typed row whose columns hold their default, DBNull. Reading any
            /// property before assigning it therefore throws StrongTypingException. Fill the row
            /// first, then pass it to Addfire_status1Row.
            /// </summary>
            public fire_status1Row Newfire_status1Row() {
                return ((fire_status1Row)(this.NewRow()));
            }
            
            /// <summary>
            /// The hook that NewRow uses to create rows. Returning fire_status1Row here is what
            /// makes the casts in Newfire_status1Row, Addfire_status1Row and the On* overrides
            /// hold.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new fire_status1Row(builder);
            }
            
            /// <summary>
            /// Tells the base class which DataRow subclass this table produces, so arrays it
            /// allocates, such as the one returned by Select, can be cast to fire_status1Row[].
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(fire_status1Row);
            }
            
            /// <summary>
            /// e.Action tells typed subscribers what happened: Add for Rows.Add, Change for a
            /// property setter, Commit for AcceptChanges. The row cast relies on NewRowFromBuilder
            /// having created the row.
            /// </summary>
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                // Skips creating event args when no typed handler is subscribed.
                if ((this.fire_status1RowChanged != null)) {
                    this.fire_status1RowChanged(this, new fire_status1RowChangeEvent(((fire_status1Row)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Base RowChanging listeners run first, then typed subscribers. An exception from
            /// either propagates out and aborts the pending add or change.
            /// </summary>
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.fire_status1RowChanging != null)) {
                    this.fire_status1RowChanging(this, new fire_status1RowChangeEvent(((fire_status1Row)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Delete on a row that was added and never accepted detaches it. Any other deleted row
            /// stays in Rows, marked Deleted, until AcceptChanges, so this event can arrive in
            /// either state.
            /// </summary>
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.fire_status1RowDeleted != null)) {
                    this.fire_status1RowDeleted(this, new fire_status1RowChangeEvent(((fire_status1Row)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Handlers that need the row's data must read it here rather than in
            /// fire_status1RowDeleted, because afterward the current values are gone.
            /// </summary>
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.fire_status1RowDeleting != null)) {
                    this.fire_status1RowDeleting(this, new fire_status1RowChangeEvent(((fire_status1Row)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Rows.Remove acts like Delete followed by AcceptChanges. The row leaves the
            /// collection at once and no pending deletion remains for a later update to send.
            /// </summary>
            public void Removefire_status1Row(fire_status1Row row) {
                this.Rows.Remove(row);
            }
        }
        
        [global::System.Diagnostics.DebuggerStepThrough()]
        public partial class fire_status1Row : DataRow {
            /// <summary>
            /// Typed reference to the owning table, captured once in the constructor so each
            /// accessor reaches its cached column field without casting Table on every call.
            /// </summary>
            private fire_status1DataTable tablefire_status1;
            
            /// <summary>
            /// Internal, so code outside the assembly cannot construct rows; they come from
            /// NewRowFromBuilder. The builder binds the row to its table, which is why this.Table
            /// is already set when the next line runs.
            /// </summary>
            internal fire_status1Row(DataRowBuilder rb) : 
                    base(rb) {
                // A builder from any other table type would make this cast throw
                // InvalidCastException at construction, not later inside an accessor.
                this.tablefire_status1 = ((fire_status1DataTable)(this.Table));
            }
            
            /// <summary>
            /// The indexer returns DBNull.Value for an unset column, and the string cast then
            /// throws InvalidCastException. The catch turns that into StrongTypingException with a
            /// Korean message saying the value is DBNull, keeping the cast error as the inner
            /// exception.
            /// </summary>
            public string fs_total_day {
                get {
                    try {
                        return ((string)(this[this.tablefire_status1.fs_total_dayColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // Only InvalidCastException is translated. DeletedRowInaccessibleException
                        // from a deleted row passes through unchanged.
                        throw new global::System.Data.StrongTypingException("이 값은 DBNull이므로 가져올 수 없습니다.", e);
                    }
                }
                // Stores the string as the column's current value. On a row that belongs to the
                // table, this raises the typed Changing and Changed events with
                // DataRowAction.Change, unless the row is between BeginEdit and EndEdit.
                set {
                    this[this.tablefire_status1.fs_total_dayColumn] = value;
                }
            }
            
            /// <summary>
            /// Same read and write pattern as fs_total_day. The value stays text, so a stored "12"
            /// reads back as "12", never as a number.
            /// </summary>
            public string fs_total_month {
                get {
                    try {
                        return ((string)(this[this.tablefire_status1.fs_total_monthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("이 값은 DBNull이므로 가져올 수 없습니다.", e);
                    }
                }
                set {
                    this[this.tablefire_status1.fs_total_monthColumn] = value;
                }
            }
            
            public string fs_total_year {
                get {
                    try {
                        return ((string)(this[this.tablefire_status1.fs_total_yearColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("이 값은 DBNull이므로 가져올 수 없습니다.", e);
                    }
                }
                set {
                    this[this.tablefire_status1.fs_total_yearColumn] = value;
                }
            }
            
            public string fs_total_all {
                get {
                    try {
                        return ((string)(this[this.tablefire_status1.fs_total_allColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("이 값은 DBNull이므로 가져올 수 없습니다.", e);
                    }
                }
                set {
                    this[this.tablefire_status1.fs_total_allColumn] = value;
                }
            }
            
            /// <summary>
            /// in_total_day reads the column filled by argument 4 of Addfire_status1Row. A row
            /// built there with "7" at that position returns "7" here.
            /// </summary>
            public string in_total_day {
                get {
                    try {
                        return ((string)(this[this.tablefire_status1.in_total_dayColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("이 값은 DBNull이므로 가져올 수 없습니다.", e);
                    }
                }
                set {
                    this[this.tablefire_status1.in_total_dayColumn] = value;
                }
            }
            
            public string in_total_month {
                get {
                    try {
                        return ((string)(this[this.tablefire_status1.in_total_monthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("이 값은 DBNull이므로 가져올 수 없습니다.", e);
                    }
                }
                set {
                    this[this.tablefire_status1.in_total_monthColumn] = value;
                }
            }
            
            public string in_total_year {
                get {
                    try {
                        return ((string)(this[this.tablefire_status1.in_total_yearColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("이 값은 DBNull이므로 가져올 수 없습니다.", e);
                    }
                }
                set {
                    this[this.tablefire_status1.in_total_yearColumn] = value;
                }
            }
            
            public string in_total_all {
                get {
                    try {
                        return ((string)(this[this.tablefire_status1.in_total_allColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("이 값은 DBNull이므로 가져올 수 없습니다.", e);
                    }
                }
                set {
                    this[this.tablefire_status1.in_total_allColumn] = value;
                }
            }
            
            /// <summary>
            /// in_adult_day corresponds to argument 8. Like every accessor here, it throws
            /// StrongTypingException while the column is still at its DBNull default.
            /// </summary>
            public string in_adult_day {
                get {
                    try {
                        return ((string)(this[this.tablefire_status1.in_adult_dayColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("이 값은 DBNull이므로 가져올 수 없습니다.", e);
                    }
                }
                set {
                    this[this.tablefire_status1.in_adult_dayColumn] = value;
                }
            }
            
            public string in_adult_month {
                get {
                    try {
                        return ((string)(this[this.tablefire_status1.in_adult_monthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("이 값은 DBNull이므로 가져올 수 없습니다.", e);
                    }
                }
                set {
                    this[this.tablefire_status1.in_adult_monthColumn] = value;
                }
            }
            
            public string in_adult_year {
                get {
                    try {
                        return ((string)(this[this.tablefire_status1.in_adult_yearColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("이 값은 DBNull이므로 가져올 수 없습니다.", e);
                    }
                }
                set {
                    this[this.tablefire_status1.in_adult_yearColumn] = value;
                }
            }
            
            public string in_adult_all {
                get {
                    try {
                        return ((string)(this[this.tablefire_status1.in_adult_allColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("이 값은 DBNull이므로 가져올 수 없습니다.", e);
                    }
                }
                set {
                    this[this.tablefire_status1.in_adult_allColumn] = value;
                }
            }
            
            /// <summary>
            /// in_kids_day corresponds to argument 12 of Addfire_status1Row and ordinal 12 in
            /// InitClass.
            /// </summary>
            public string in_kids_day {
                get {
                    try {
                        return ((string)(this[this.tablefire_status1.in_kids_dayColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("이 값은 DBNull이므로 가져올 수 없습니다.", e);
                    }
                }
                set {
                    this[this.tablefire_status1.in_kids_dayColumn] = value;
                }
            }
            
            public string in_kids_month {
                get {
                    try {
                        return ((string)(this[this.tablefire_status1.in_kids_monthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("이 값은 DBNull이므로 가져올 수 없습니다.", e);
                    }
                }
                set {
                    this[this.tablefire_status1.in_kids_monthColumn] = value;
                }
            }
            
            public string in_kids_year {
                get {
                    try {
                        return ((string)(this[this.tablefire_status1.in_kids_yearColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("이 값은 DBNull이므로 가져올 수 없습니다.", e);
                    }
                }
                set {
                    this[this.tablefire_status1.in_kids_yearColumn] = value;
                }
            }
            
            public string in_kids_all {
                get {
                    try {
                        return ((string)(this[this.tablefire_status1.in_kids_allColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("이 값은 DBNull이므로 가져올 수 없습니다.", e);
                    }
                }
                set {
                    this[this.tablefire_status1.in_kids_allColumn] = value;
                }
            }
            
            /// <summary>
            /// in_baby_day corresponds to argument 16. Writing it on an attached row raises a
            /// separate Change event from writing any other property.
            /// </summary>
            public string in_baby_day {
                get {
                    try {
                        return ((string)(this[this.tablefire_status1.in_baby_dayColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("이 값은 DBNull이므로 가져올 수 없습니다.", e);
                    }
                }
                set {
                    this[this.tablefire_status1.in_baby_dayColumn] = value;
                }
            }
            
            public string in_baby_month {
                get {
                    try {
                        return ((string)(this[this.tablefire_status1.in_baby_monthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("이 값은 DBNull이므로 가져올 수 없습니다.", e);
                    }
                }
                set {
                    this[this.tablefire_status1.in_baby_monthColumn] = value;
                }
            }
            
            public string in_baby_year {
                get {
                    try {
                        return ((string)(this[this.tablefire_status1.in_baby_yearColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("이 값은 DBNull이므로 가져올 수 없습니다.", e);
                    }
                }
                set {
                    this[this.tablefire_status1.in_baby_yearColumn] = value;
                }
            }
            
            public string in_baby_all {
                get {
                    try {
                        return ((string)(this[this.tablefire_status1.in_baby_allColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("이 값은 DBNull이므로 가져올 수 없습니다.", e);
                    }
                }
                set {
                    this[this.tablefire_status1.in_baby_allColumn] = value;
                }
            }
            
            /// <summary>
            /// in_open_day corresponds to argument 20, the first of the last in_ block.
            /// </summary>
            public string in_open_day {
                get {
                    try {
                        return ((string)(this[this.tablefire_status1.in_open_dayColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("이 값은 DBNull이므로 가져올 수 없습니다.", e);
                    }
                }
                set {
                    this[this.tablefire_status1.in_open_dayColumn] = value;
                }
            }
            
            public string in_open_month {
                get {
                    try {
                        return ((string)(this[this.tablefire_status1.in_open_monthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("이 값은 DBNull이므로 가져올 수 없습니다.", e);
                    }
                }
                set {
                    this[this.tablefire_status1.in_open_monthColumn] = value;
                }
            }
            
            public string in_open_year {
                get {
                    try {
                        return ((string)(this[this.tablefire_status1.in_open_yearColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("이 값은 DBNull이므로 가져올 수 없습니다.", e);
                    }
                }
                set {
                    this[this.tablefire_status1.in_open_yearColumn] = value;
                }
            }
            
            public string in_open_all {
                get {
                    try {
                        return ((string)(this[this.tablefire_status1.in_open_allColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("이 값은 DBNull이므로 가져올 수 없습니다.", e);
                    }
                }
                set {
                    this[this.tablefire_status1.in_open_allColumn] = value;
                }
            }
            
            /// <summary>
            /// out_total_day corresponds to argument 24, where the out_ half of the columns begins.
            /// </summary>
            public string out_total_day {
                get {
                    try {
                        return ((string)(this[this.tablefire_status1.out_total_dayColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("이 값은 DBNull이므로 가져올 수 없습니다.", e);
                    }
                }
                set {
                    this[this.tablefire_status1.out_total_dayColumn] = value;
                }
            }
            
            public string out_total_month {
                get {
                    try {
                        return ((string)(this[this.tablefire_status1.out_total_monthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("이 값은 DBNull이므로 가져올 수 없습니다.", e);
                    }
                }
                set {
                    this[this.tablefire_status1.out_total_monthColumn] = value;
                }
            }
            
            public string out_total_year {
                get {
                    try {
                        return ((string)(this[this.tablefire_status1.out_total_yearColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("이 값은 DBNull이므로 가져올 수 없습니다.", e);
                    }
                }
                set {
                    this[this.tablefire_status1.out_total_yearColumn] = value;
                }
            }
            
            public string out_total_all {
                get {
                    try {
                        return ((string)(this[this.tablefire_status1.out_total_allColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("이 값은 DBNull이므로 가져올 수 없습니다.", e);
                    }
                }
                set {
                    this[this.tablefire_status1.out_total_allColumn] = value;
                }
            }
            
            /// <summary>
            /// out_adult_day corresponds to argument 28 of Addfire_status1Row.
            /// </summary>
            public string out_adult_day {
                get {
                    try {
                        return ((string)(this[this.tablefire_status1.out_adult_dayColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("이 값은 DBNull이므로 가져올 수 없습니다.", e);
                    }
                }
                set {
                    this[this.tablefire_status1.out_adult_dayColumn] = value;
                }
            }
            
            public string out_adult_month {
                get {
                    try {
                        return ((string)(this[this.tablefire_status1.out_adult_monthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("이 값은 DBNull이므로 가져올 수 없습니다.", e);
                    }
                }
                set {
                    this[this.tablefire_status1.out_adult_monthColumn] = value;
                }
            }
            
            public string out_adult_year {
                get {
                    try {
                        return ((string)(this[this.tablefire_status1.out_adult_yearColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("이 값은 DBNull이므로 가져올 수 없습니다.", e);
                    }
                }
                set {
                    this[this.tablefire_status1.out_adult_yearColumn] = value;
                }
            }
            
            public string out_adult_all {
                get {
                    try {
                        return ((string)(this[this.tablefire_status1.out_adult_allColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("이 값은 DBNull이므로 가져올 수 없습니다.", e);
                    }
                }
                set {
                    this[this.tablefire_status1.out_adult_allColumn] = value;
                }
            }
            
            /// <summary>
            /// out_kids_day corresponds to argument 32.
            /// </summary>
            public string out_kids_day {
                get {
                    try {
                        return ((string)(this[this.tablefire_status1.out_kids_dayColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("이 값은 DBNull이므로 가져올 수 없습니다.", e);
                    }
                }
                set {
                    this[this.tablefire_status1.out_kids_dayColumn] = value;
                }
            }
            
            public string out_kids_month {
                get {
                    try {
                        return ((string)(this[this.tablefire_status1.out_kids_monthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("이 값은 DBNull이므로 가져올 수 없습니다.", e);
                    }
                }
                set {
                    this[this.tablefire_status1.out_kids_monthColumn] = value;
                }
            }
            
            public string out_kids_year {
                get {
                    try {
                        return ((string)(this[this.tablefire_status1.out_kids_yearColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("이 값은 DBNull이므로 가져올 수 없습니다.", e);
                    }
                }
                set {
                    this[this.tablefire_status1.out_kids_yearColumn] = value;
                }
            }
            
            /// <summary>
            /// out_kids_all corresponds to argument 35, the last column with a typed row accessor
            /// in this class. The out_baby and out_open values are reached through the column
            /// indexer or ItemArray.
            /// </summary>
            public string out_kids_all {
                get {
                    try {
                        return ((string)(this[this.tablefire_status1.out_kids_allColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("이 값은 DBNull이므로 가져올 수 없습니다.", e);
                    }
                }
                set {
                    this[this.tablefire_status1.out_kids_allColumn] = value;
                }
            }
        }
        
        /// <summary>
        /// Signature shared by the four typed row events. The sender is the fire_status1DataTable
        /// that raised the event.
        /// </summary>
        public delegate void fire_status1RowChangeEventHandler(object sender, fire_status1RowChangeEvent e);
        
        /// <summary>
        /// Pairs the affected typed row with the DataRowAction copied from the base event args.
        /// Both are set only in the constructor.
        /// </summary>
        public class fire_status1RowChangeEvent : global::System.EventArgs {
            
            /// <summary>
            /// The row the base event reported, already cast to the typed row class by the On*
            /// override that built these args.
            /// </summary>
            private fire_status1Row eventRow;
            
            /// <summary>
            /// The action from DataRowChangeEventArgs.Action, such as Add, Change, Delete, Commit
            /// or Rollback.
            /// </summary>
            private global::System.Data.DataRowAction eventAction;
            
            /// <summary>
            /// Each On* override builds a new instance for every event it raises, so handlers never
            /// share one args object across events.
            /// </summary>
            public fire_status1RowChangeEvent(fire_status1Row row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
        }
    }
}
