// Stands in for Telerik OpenAccess ORM: OpenAccessContext and its companions (Telerik.OpenAccess,
// .FetchOptimization, .FetchStrategies, .Query, .Exceptions). The context reads the connection string
// named in the program's .config, works on MariaDB/MySQL through MySqlConnector inside one transaction
// that SaveChanges commits, loads mapped rows (with their associations) into plain objects, and writes
// added, changed and deleted objects back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using MySqlConnector;
using Telerik.OpenAccess.Metadata;
using Telerik.OpenAccess.Metadata.Fluent;

namespace Telerik.OpenAccess
{
    public enum LoggingLevel { None, Errors, Normal, Verbose, All }

    public partial class BackendConfiguration
    {
        public string Backend { get; set; }
        public string ProviderName { get; set; }
        public LoggingConfiguration Logging { get; } = new LoggingConfiguration();
    }

    public partial class LoggingConfiguration
    {
        public LoggingLevel LogEvents { get; set; }
    }

    /// <summary>Names one persistent object by its type and identity value.</summary>
    public partial class ObjectKey
    {
        public string TypeName { get; private set; }
        public object Id { get; private set; }
        public ObjectKey(string typeName, object id) { TypeName = typeName; Id = id; }
    }

    public partial interface IUnitOfWork : IDisposable
    {
        void Add(object entity);
        void Delete(object entity);
        void ClearChanges();
        IQueryable<T> GetAll<T>();
        T GetObjectByKey<T>(ObjectKey key);
    }

    public partial class OpenAccessContext : IUnitOfWork
    {
        private static readonly Dictionary<Type, Dictionary<Type, EntityMap>> modelCache = new Dictionary<Type, Dictionary<Type, EntityMap>>();

        private readonly string connectionString;
        private readonly Dictionary<Type, EntityMap> model;
        private MySqlConnection connection;
        private MySqlTransaction transaction;

        // identity map: per mapped type, key text -> object, in load order
        private readonly Dictionary<EntityMap, Dictionary<string, object>> loaded = new Dictionary<EntityMap, Dictionary<string, object>>();
        private readonly HashSet<EntityMap> freshTables = new HashSet<EntityMap>();
        private readonly Dictionary<object, object[]> snapshots = new Dictionary<object, object[]>(RefComparer.Instance);
        private readonly HashSet<object> added = new HashSet<object>(RefComparer.Instance);
        private readonly HashSet<object> deleted = new HashSet<object>(RefComparer.Instance);
        // loaded objects whose row an attached copy took over: they are no longer cared for
        private readonly HashSet<object> displaced = new HashSet<object>(RefComparer.Instance);

        public TextWriter Log { get; set; }

        /// <summary>
        /// The cacheKey and backendConfiguration arguments are ignored here. The backend is always
        /// MariaDB/MySQL through MySqlConnector, and the Logging level is never read. OpenAccess
        /// uses the backend configuration to choose the backend and its settings. The mapping is
        /// built once for each metadata source type and shared by every later context built from a
        /// source of that type.
        /// </summary>
        public OpenAccessContext(string connectionId, string cacheKey, BackendConfiguration backendConfiguration, MetadataSource metadataSource)
        {
            var setting = ConfigurationManager.ConnectionStrings[connectionId];
            if (setting != null) connectionString = setting.ConnectionString;
            else if (connectionId != null && connectionId.Contains("=")) connectionString = connectionId;
            else throw new Exceptions.ConfigurationException("No connection string named '" + connectionId + "' in the application configuration.");
            model = BuildModel(metadataSource);
        }

        #region model
        private sealed class ColumnMap
        {
            public PropertyInfo Property;
            public string Column;
            public bool Autoinc;
        }

        private sealed class EntityMap
        {
            public Type Type;
            public string Table;
            public List<ColumnMap> Columns = new List<ColumnMap>();
            public ColumnMap Key;
            public List<EndMap> Ends = new List<EndMap>();
        }

        /// <summary>One association end; FK names the foreign-key property and FkOnSource the class that holds it.</summary>
        private sealed class EndMap
        {
            public PropertyInfo Nav;
            public bool IsCollection;
            public EntityMap Target;
            public bool FkOnSource;
            public PropertyInfo Fk;
            public PropertyInfo Opposite;
        }

        private static Dictionary<Type, EntityMap> BuildModel(MetadataSource source)
        {
            if (source == null) return new Dictionary<Type, EntityMap>();
            lock (modelCache)
            {
                Dictionary<Type, EntityMap> maps;
                if (modelCache.TryGetValue(source.GetType(), out maps)) return maps;
                maps = new Dictionary<Type, EntityMap>();
                var configs = source.GetMappings();
                foreach (var c in configs)
                {
                    var m = new EntityMap { Type = c.EntityType, Table = c.TableName ?? c.EntityType.Name };
                    foreach (var p in c.Properties)
                    {
                        if (m.Columns.Any(x => x.Property.Name == p.Property.Name)) continue;
                        var col = new ColumnMap { Property = m.Type.GetProperty(p.Property.Name), Column = p.Column ?? p.Property.Name, Autoinc = p.IsKey && p.KeyGenerator == KeyGenerator.Autoinc };
                        m.Columns.Add(col);
                        if (p.IsKey && m.Key == null) m.Key = col;
                    }
                    if (m.Key == null) m.Key = m.Columns.FirstOrDefault(x => string.Equals(x.Column, "ID", StringComparison.OrdinalIgnoreCase));
                    maps[m.Type] = m;
                }
                foreach (var c in configs)
                {
                    var m = maps[c.EntityType];
                    foreach (var a in c.Associations)
                    {
                        EntityMap target;
                        if (!maps.TryGetValue(a.TargetType, out target) || m.Ends.Any(x => x.Nav.Name == a.Property.Name)) continue;
                        var end = new EndMap { Nav = m.Type.GetProperty(a.Property.Name), IsCollection = a.IsCollection, Target = target, Opposite = a.Opposite == null ? null : target.Type.GetProperty(a.Opposite.Name) };
                        if (a.SourceMember != null && a.TargetMember != null)
                        {
                            end.FkOnSource = m.Key == null || a.SourceMember.Name != m.Key.Property.Name;
                            end.Fk = end.FkOnSource ? m.Type.GetProperty(a.SourceMember.Name) : target.Type.GetProperty(a.TargetMember.Name);
                        }
                        else if (a.Column != null)
                        {
                            var own = m.Columns.FirstOrDefault(x => x != m.Key && string.Equals(x.Column, a.Column, StringComparison.OrdinalIgnoreCase));
                            var other = target.Columns.FirstOrDefault(x => x != target.Key && string.Equals(x.Column, a.Column, StringComparison.OrdinalIgnoreCase));
                            end.FkOnSource = !a.IsCollection && own != null;
                            end.Fk = end.FkOnSource ? own.Property : other == null ? null : other.Property;
                        }
                        if (end.Fk != null && end.Nav != null) m.Ends.Add(end);
                    }
                }
                modelCache[source.GetType()] = maps;
                return maps;
            }
        }

        private EntityMap MapOf(Type type)
        {
            EntityMap m;
            while (type != null)
            {
                if (model.TryGetValue(type, out m)) return m;
                type = type.BaseType;
            }
            return null;
        }

        private EntityMap RequireMap(Type type)
        {
            var m = MapOf(type);
            if (m == null) throw new Exceptions.MetadataException("The type " + type.FullName + " is not mapped by this context's metadata.");
            return m;
        }
        #endregion

        #region connection
        private MySqlConnection Connection()
        {
            if (connection == null)
            {
                var c = new MySqlConnection(connectionString);
                try { c.Open(); }
                catch (Exception e) { c.Dispose(); throw new Exceptions.DataStoreException("Cannot open the database connection: " + e.Message, e); }
                connection = c;
            }
            if (transaction == null) transaction = connection.BeginTransaction(IsolationLevel.ReadCommitted);
            return connection;
        }

        private MySqlCommand Command(string sql, IEnumerable<DbParameter> parameters)
        {
            var cmd = Connection().CreateCommand();
            cmd.Transaction = transaction;
            if (parameters != null)
            {
                foreach (var p in parameters)
                {
                    string name = p.ParameterName ?? string.Empty;
                    if (name.StartsWith(":"))
                    {
                        name = name.Substring(1);
                        sql = Regex.Replace(sql, ":" + Regex.Escape(name) + @"\b", "@" + name);
                    }
                    name = name.TrimStart('@', '?');
                    cmd.Parameters.AddWithValue("@" + name, p.Value ?? DBNull.Value);
                }
            }
            cmd.CommandText = sql;
            if (Log != null) Log.WriteLine(sql);
            return cmd;
        }

        private static object ToClr(object value, Type type)
        {
            var u = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || value is DBNull) return type.IsValueType && u == type ? Activator.CreateInstance(type) : null;
            if (u.IsInstanceOfType(value)) return value;
            if (u == typeof(Guid))
            {
                // a RAW(16) GUID arrives as its 16 bytes or, from the hex-text columns here, as 32 hex digits of them
                var text = value as string;
                if (text != null && text.Length == 32 && Regex.IsMatch(text, "^[0-9A-Fa-f]{32}$"))
                    value = Enumerable.Range(0, 16).Select(i => Convert.ToByte(text.Substring(i * 2, 2), 16)).ToArray();
                return value is byte[] b && b.Length == 16 ? new Guid(b) : new Guid(value.ToString());
            }
            if (u == typeof(string)) return value is byte[] bs ? System.Text.Encoding.UTF8.GetString(bs) : Convert.ToString(value, CultureInfo.InvariantCulture);
            if (u == typeof(byte[]) && value is string s) return System.Text.Encoding.UTF8.GetBytes(s);
            if (u == typeof(bool) && value is string t) return t == "1" || t.Equals("Y", StringComparison.OrdinalIgnoreCase) || t.Equals("true", StringComparison.OrdinalIgnoreCase);
            if (u.IsEnum) return Enum.ToObject(u, Convert.ToInt64(value, CultureInfo.InvariantCulture));
            return Convert.ChangeType(value, u, CultureInfo.InvariantCulture);
        }

        private static bool IsScalar(Type t)
        {
            var u = Nullable.GetUnderlyingType(t) ?? t;
            return u.IsPrimitive || u.IsEnum || u == typeof(string) || u == typeof(decimal) || u == typeof(DateTime) || u == typeof(Guid) || u == typeof(byte[]) || u == typeof(TimeSpan) || u == typeof(object);
        }
        #endregion

        #region queries
        /// <summary>Runs the SQL in this context's transaction and maps each row to T: the first column for a
        /// scalar T, otherwise the columns to T's properties or fields of the same name (case-insensitive).</summary>
        public IList<T> ExecuteQuery<T>(string commandText, params DbParameter[] parameters)
        {
            var result = new List<T>();
            freshTables.Clear();
            using (var cmd = Command(commandText, parameters))
            using (var reader = cmd.ExecuteReader())
            {
                do
                {
                    while (reader.Read())
                    {
                        if (IsScalar(typeof(T))) { result.Add((T)ToClr(reader.GetValue(0), typeof(T))); continue; }
                        object item = Activator.CreateInstance(typeof(T), true);
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.IgnoreCase;
                            var prop = typeof(T).GetProperty(reader.GetName(i), flags);
                            if (prop != null && prop.CanWrite) { prop.SetValue(item, ToClr(reader.GetValue(i), prop.PropertyType)); continue; }
                            var field = typeof(T).GetField(reader.GetName(i), flags);
                            if (field != null) field.SetValue(item, ToClr(reader.GetValue(i), field.FieldType));
                        }
                        result.Add((T)item);
                    }
                } while (reader.NextResult());
            }
            return result;
        }

        public int ExecuteNonQuery(string commandText, params DbParameter[] parameters)
        {
            freshTables.Clear();
            using (var cmd = Command(commandText, parameters)) return cmd.ExecuteNonQuery();
        }

        public T ExecuteScalar<T>(string commandText, params DbParameter[] parameters)
        {
            freshTables.Clear();
            using (var cmd = Command(commandText, parameters)) return (T)ToClr(cmd.ExecuteScalar(), typeof(T));
        }

        /// <summary>
        /// OpenAccess returns a query that is translated to SQL and runs when it is enumerated.
        /// This stub instead reads the whole table, and every table reachable through the
        /// associations, into the identity map. It returns an in-memory list, with deleted objects
        /// left out, taken at the moment of the call. Any Where or Select on it then runs in
        /// memory, and later changes to the tracked set do not show in that list.
        /// </summary>
        public IQueryable<T> GetAll<T>()
        {
            var map = RequireMap(typeof(T));
            Load(map);
            Dictionary<string, object> rows;
            if (!loaded.TryGetValue(map, out rows)) return new List<T>().AsQueryable();
            return rows.Values.OfType<T>().Where(x => !deleted.Contains(x)).ToList().AsQueryable();
        }

        public T GetObjectByKey<T>(ObjectKey key)
        {
            var map = RequireMap(typeof(T));
            Load(map);
            object o;
            Dictionary<string, object> rows;
            if (key != null && loaded.TryGetValue(map, out rows) && rows.TryGetValue(KeyText(key.Id), out o) && !deleted.Contains(o)) return (T)o;
            throw new Exceptions.NoSuchObjectException("No " + typeof(T).Name + " with key " + (key == null ? "null" : Convert.ToString(key.Id, CultureInfo.InvariantCulture)) + ".");
        }

        private static string KeyText(object key)
        {
            return key == null ? null : Convert.ToString(key, CultureInfo.InvariantCulture);
        }

        private object KeyOf(EntityMap m, object o) { return m.Key.Property.GetValue(o); }

        private static bool IsDefault(object key)
        {
            return key == null || (key.GetType().IsValueType && key.Equals(Activator.CreateInstance(key.GetType())));
        }

        private Dictionary<string, object> Rows(EntityMap m)
        {
            Dictionary<string, object> rows;
            if (!loaded.TryGetValue(m, out rows)) loaded[m] = rows = new Dictionary<string, object>();
            return rows;
        }

        /// <summary>Reads the table of the map and of every class reachable through its associations,
        /// adds the rows not yet known to the identity map, and fills the associations.</summary>
        private void Load(EntityMap root)
        {
            var closure = new List<EntityMap> { root };
            for (int i = 0; i < closure.Count; i++)
                foreach (var e in closure[i].Ends)
                    if (!closure.Contains(e.Target)) closure.Add(e.Target);
            if (closure.All(freshTables.Contains)) return;

            var fresh = new List<object>();
            foreach (var m in closure)
            {
                var rows = Rows(m);
                string sql = "SELECT " + string.Join(", ", m.Columns.Select(c => c.Column)) + " FROM " + m.Table + (m.Key != null ? " ORDER BY " + m.Key.Column : "");
                using (var cmd = Command(sql, null))
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var values = new object[m.Columns.Count];
                        for (int c = 0; c < values.Length; c++) values[c] = ToClr(reader.GetValue(c), m.Columns[c].Property.PropertyType);
                        string key = KeyText(m.Key == null ? null : values[m.Columns.IndexOf(m.Key)]);
                        if (key == null || rows.ContainsKey(key)) continue;
                        object o = Activator.CreateInstance(m.Type, true);
                        for (int c = 0; c < values.Length; c++) m.Columns[c].Property.SetValue(o, values[c]);
                        rows[key] = o;
                        snapshots[o] = values;
                        fresh.Add(o);
                    }
                }
                freshTables.Add(m);
            }
            Wire(fresh);
        }

        private object Find(EntityMap m, object key)
        {
            Dictionary<string, object> rows;
            object o;
            string k = KeyText(key);
            return k != null && loaded.TryGetValue(m, out rows) && rows.TryGetValue(k, out o) ? o : null;
        }

        private static IList CollectionOf(EndMap e, object owner)
        {
            var list = (IList)e.Nav.GetValue(owner);
            if (list == null)
            {
                // read the list back: some setters store a copy of the list they are given
                e.Nav.SetValue(owner, Activator.CreateInstance(typeof(List<>).MakeGenericType(e.Target.Type)));
                list = (IList)e.Nav.GetValue(owner);
            }
            return list;
        }

        private void Wire(List<object> fresh)
        {
            if (fresh.Count == 0) return;
            var isFresh = new HashSet<object>(fresh, RefComparer.Instance);
            foreach (var m in loaded.Keys.ToList())
            {
                foreach (var e in m.Ends)
                {
                    if (e.FkOnSource)
                    {
                        if (e.IsCollection) continue;
                        foreach (var o in loaded[m].Values.Where(isFresh.Contains))
                        {
                            var target = Find(e.Target, e.Fk.GetValue(o));
                            if (target != null) e.Nav.SetValue(o, target);
                        }
                        continue;
                    }
                    Dictionary<string, object> children;
                    if (!loaded.TryGetValue(e.Target, out children)) continue;
                    var byParent = children.Values.Where(c => KeyText(e.Fk.GetValue(c)) != null).ToLookup(c => KeyText(e.Fk.GetValue(c)));
                    foreach (var o in loaded[m].Values)
                    {
                        var mine = byParent[KeyText(KeyOf(m, o))];
                        if (e.IsCollection)
                        {
                            var list = CollectionOf(e, o);
                            foreach (var c in mine) if (isFresh.Contains(c) || isFresh.Contains(o)) if (!list.Contains(c)) list.Add(c);
                        }
                        else if (isFresh.Contains(o))
                        {
                            var c = mine.FirstOrDefault();
                            if (c != null) e.Nav.SetValue(o, c);
                        }
                    }
                }
            }
        }
        #endregion

        #region changes
        public void Add(object entity)
        {
            if (entity == null) return;
            if (entity is IEnumerable many && !(entity is string)) { foreach (var o in many) Add(o); return; }
            RequireMap(entity.GetType());
            if (deleted.Remove(entity)) return;
            if (!snapshots.ContainsKey(entity)) added.Add(entity);
        }

        public void Delete(object entity)
        {
            if (entity == null) return;
            if (entity is IEnumerable many && !(entity is string)) { foreach (var o in many.Cast<object>().ToList()) Delete(o); return; }
            var m = RequireMap(entity.GetType());
            if (!added.Remove(entity)) deleted.Add(entity);
            // managed associations: the deleted object leaves the lists of the objects it belongs to
            foreach (var e in m.Ends.Where(x => !x.IsCollection && x.Opposite != null && typeof(IList).IsAssignableFrom(x.Opposite.PropertyType)))
            {
                var parent = e.Nav.GetValue(entity);
                if (parent != null) ((IList)e.Opposite.GetValue(parent))?.Remove(entity);
            }
        }

        public T AttachCopy<T>(T entity)
        {
            if (entity != null && !snapshots.ContainsKey(entity)) Track(RequireMap(entity.GetType()), entity);
            return entity;
        }

        /// <summary>
        /// OpenAccess returns a new copy of the object graph that the context does not manage. Here
        /// the same instance comes back, so edits made to the "copy" of a loaded object are still
        /// tracked, and the next SaveChanges writes them to the database. The fetch paths are
        /// ignored.
        /// </summary>
        public T CreateDetachedCopy<T>(T entity, params Expression<Func<T, object>>[] fetchPaths) { return entity; }
        /// <summary>
        /// The fetch strategy is ignored and the same instance is returned, as in the overload
        /// above, where OpenAccess would give a detached copy shaped by the strategy.
        /// </summary>
        public T CreateDetachedCopy<T>(T entity, FetchOptimization.FetchStrategy fetchStrategy) { return entity; }

        /// <summary>Takes an object that this context did not load into its care: one with a key of a stored
        /// row is compared with that row on SaveChanges, any other one is inserted; but one only reached from
        /// another object whose generated key names a row that is gone (deleted meanwhile) is left out.</summary>
        private void Track(EntityMap m, object o, bool reached = false)
        {
            object key = KeyOf(m, o);
            if (!IsDefault(key))
            {
                object[] values = null;
                var known = Find(m, key);
                if (known != null) snapshots.TryGetValue(known, out values);
                else
                {
                    string sql = "SELECT " + string.Join(", ", m.Columns.Select(c => c.Column)) + " FROM " + m.Table + " WHERE " + m.Key.Column + " = @k";
                    using (var cmd = Command(sql, new DbParameter[] { new Data.Common.OAParameter { ParameterName = "@k", Value = key } }))
                    using (var reader = cmd.ExecuteReader())
                        if (reader.Read())
                        {
                            values = new object[m.Columns.Count];
                            for (int c = 0; c < values.Length; c++) values[c] = ToClr(reader.GetValue(c), m.Columns[c].Property.PropertyType);
                        }
                }
                if (values != null)
                {
                    if (known != null && snapshots.Remove(known)) displaced.Add(known);
                    snapshots[o] = values;
                    Rows(m)[KeyText(key)] = o;
                    return;
                }
                if (reached && m.Key.Autoinc) return;
            }
            added.Add(o);
        }

        public void ClearChanges()
        {
            added.Clear();
            deleted.Clear();
            foreach (var entry in snapshots)
            {
                var m = MapOf(entry.Key.GetType());
                for (int c = 0; c < m.Columns.Count; c++) m.Columns[c].Property.SetValue(entry.Key, entry.Value[c]);
            }
            if (transaction != null) { transaction.Rollback(); transaction.Dispose(); transaction = null; }
            freshTables.Clear();
        }

        public void SaveChanges()
        {
            // find what is new: the added objects and every object reached from a cared-for one
            var fresh = new List<object>();
            var seen = new HashSet<object>(RefComparer.Instance);
            var work = new List<object>();
            var links = new List<Tuple<object, PropertyInfo, object>>(); // child, FK property, parent
            Action<object> visit = o =>
            {
                if (o == null || deleted.Contains(o) || displaced.Contains(o) || !seen.Add(o)) return;
                if (!snapshots.ContainsKey(o)) Track(RequireMap(o.GetType()), o, !added.Contains(o));
                if (snapshots.ContainsKey(o) || added.Contains(o)) work.Add(o);
            };
            foreach (var o in added.ToList()) visit(o);
            foreach (var o in snapshots.Keys.ToList()) visit(o);
            for (int i = 0; i < work.Count; i++)
            {
                var o = work[i];
                var m = MapOf(o.GetType());
                if (m == null) continue;
                foreach (var e in m.Ends)
                {
                    var value = e.Nav.GetValue(o);
                    if (value == null) continue;
                    if (e.IsCollection)
                    {
                        foreach (var c in ((IEnumerable)value).Cast<object>().ToList())
                        {
                            if (c == null || deleted.Contains(c)) continue;
                            if (!e.FkOnSource) links.Add(Tuple.Create(c, e.Fk, o));
                            if (e.Opposite != null && !typeof(IEnumerable).IsAssignableFrom(e.Opposite.PropertyType) && e.Opposite.GetValue(c) == null) e.Opposite.SetValue(c, o);
                            visit(c);
                        }
                    }
                    else if (!deleted.Contains(value))
                    {
                        links.Add(e.FkOnSource ? Tuple.Create(o, e.Fk, value) : Tuple.Create(value, e.Fk, o));
                        visit(value);
                    }
                }
            }
            fresh.AddRange(added.Where(o => !deleted.Contains(o) && !snapshots.ContainsKey(o)));

            var parents = new Dictionary<object, List<Tuple<object, PropertyInfo, object>>>(RefComparer.Instance);
            foreach (var l in links)
            {
                List<Tuple<object, PropertyInfo, object>> list;
                if (!parents.TryGetValue(l.Item1, out list)) parents[l.Item1] = list = new List<Tuple<object, PropertyInfo, object>>();
                list.Add(l);
            }
            Func<object, IEnumerable<Tuple<object, PropertyInfo, object>>> linksOf = child =>
            {
                List<Tuple<object, PropertyInfo, object>> list;
                return parents.TryGetValue(child, out list) ? list : Enumerable.Empty<Tuple<object, PropertyInfo, object>>();
            };
            Action<object> applyLinks = child =>
            {
                var cm = MapOf(child.GetType());
                object[] before;
                snapshots.TryGetValue(child, out before);
                foreach (var l in linksOf(child))
                {
                    // a foreign key that the caller set by hand wins over the association; one left at
                    // its default (0/NULL, as in a copy that came without it) does not
                    int fk = cm.Columns.FindIndex(c => c.Property.Name == l.Item2.Name);
                    if (before != null && fk >= 0 && !IsDefault(l.Item2.GetValue(child)) && !Equals(before[fk], l.Item2.GetValue(child))) continue;
                    var pm = MapOf(l.Item3.GetType());
                    object key = KeyOf(pm, l.Item3);
                    if (!IsDefault(key)) l.Item2.SetValue(child, ToClr(key, l.Item2.PropertyType));
                }
            };

            // inserts, parents before the children that point at them
            var pending = new HashSet<object>(fresh, RefComparer.Instance);
            var entered = new HashSet<object>(RefComparer.Instance);
            Action<object> insert = null;
            insert = o =>
            {
                if (!pending.Contains(o)) return;
                if (!entered.Add(o)) throw new Exceptions.DataStoreException("The new objects refer to each other in a cycle; no insert order exists.");
                foreach (var l in linksOf(o)) if (!ReferenceEquals(l.Item3, o)) insert(l.Item3);
                pending.Remove(o);
                applyLinks(o);
                Insert(RequireMap(o.GetType()), o);
            };
            foreach (var o in fresh) insert(o);

            // updates of changed columns
            foreach (var o in snapshots.Keys.ToList())
            {
                if (deleted.Contains(o)) continue;
                applyLinks(o);
                var m = MapOf(o.GetType());
                var old = snapshots[o];
                var now = m.Columns.Select(c => c.Property.GetValue(o)).ToArray();
                var changed = Enumerable.Range(0, now.Length).Where(c => m.Columns[c] != m.Key && !Equals(old[c], now[c])).ToList();
                if (changed.Count == 0) continue;
                var ps = changed.Select(c => (DbParameter)new Data.Common.OAParameter { ParameterName = "@p" + c, Value = now[c] }).ToList();
                ps.Add(new Data.Common.OAParameter { ParameterName = "@k", Value = old[m.Columns.IndexOf(m.Key)] });
                string sql = "UPDATE " + m.Table + " SET " + string.Join(", ", changed.Select(c => m.Columns[c].Column + " = @p" + c)) + " WHERE " + m.Key.Column + " = @k";
                using (var cmd = Command(sql, ps)) cmd.ExecuteNonQuery();
                snapshots[o] = now;
            }

            // deletes
            foreach (var o in deleted)
            {
                var m = MapOf(o.GetType());
                object key = snapshots.ContainsKey(o) ? snapshots[o][m.Columns.IndexOf(m.Key)] : KeyOf(m, o);
                using (var cmd = Command("DELETE FROM " + m.Table + " WHERE " + m.Key.Column + " = @k", new DbParameter[] { new Data.Common.OAParameter { ParameterName = "@k", Value = key } }))
                    cmd.ExecuteNonQuery();
                snapshots.Remove(o);
                Dictionary<string, object> rows;
                if (loaded.TryGetValue(m, out rows)) rows.Remove(KeyText(key));
            }

            if (transaction == null) Connection();
            transaction.Commit();
            transaction.Dispose();
            transaction = null;
            added.Clear();
            deleted.Clear();
        }

        private void Insert(EntityMap m, object o)
        {
            var values = m.Columns.Select(c => c.Property.GetValue(o)).ToArray();
            var cols = Enumerable.Range(0, values.Length).Where(c => !(m.Columns[c].Autoinc && IsDefault(values[c]))).ToList();
            string sql = "INSERT INTO " + m.Table + " (" + string.Join(", ", cols.Select(c => m.Columns[c].Column)) + ") VALUES (" + string.Join(", ", cols.Select(c => "@p" + c)) + ")";
            using (var cmd = Command(sql, cols.Select(c => (DbParameter)new Data.Common.OAParameter { ParameterName = "@p" + c, Value = values[c] })))
            {
                cmd.ExecuteNonQuery();
                if (m.Key != null && m.Key.Autoinc && IsDefault(values[m.Columns.IndexOf(m.Key)]))
                {
                    object key = ToClr(cmd.LastInsertedId, m.Key.Property.PropertyType);
                    m.Key.Property.SetValue(o, key);
                    values[m.Columns.IndexOf(m.Key)] = key;
                }
            }
            snapshots[o] = values;
            if (m.Key != null) Rows(m)[KeyText(values[m.Columns.IndexOf(m.Key)])] = o;
        }
        #endregion

        public virtual void Dispose()
        {
            if (transaction != null) { try { transaction.Rollback(); } catch (Exception) { } transaction.Dispose(); transaction = null; }
            if (connection != null) { connection.Dispose(); connection = null; }
        }

        private sealed class RefComparer : IEqualityComparer<object>
        {
            public static readonly RefComparer Instance = new RefComparer();
            public new bool Equals(object x, object y) { return ReferenceEquals(x, y); }
            public int GetHashCode(object o) { return RuntimeHelpers.GetHashCode(o); }
        }
    }
}

namespace Telerik.OpenAccess.FetchOptimization
{
    /// <summary>Names related data to load with an object; this stand-in always loads the whole graph.</summary>
    public partial class FetchStrategy
    {
        /// <summary>
        /// Neither MaxFetchDepth nor LoadWith has any effect here, whereas OpenAccess uses them to
        /// limit how deep and along which paths related objects are loaded.
        /// </summary>
        public int MaxFetchDepth { get; set; }
        public void LoadWith<T>(Expression<Func<T, object>> path) { }
    }
}

namespace Telerik.OpenAccess.FetchStrategies
{
    /// <summary>Placeholder for the namespace that some files import.</summary>
    public static partial class FetchStrategyNames { }
}

namespace Telerik.OpenAccess.Query
{
    /// <summary>Placeholder for the query namespace that some entity files import.</summary>
    public static partial class QueryNames { }
}

namespace Telerik.OpenAccess.Exceptions
{
    public partial class OpenAccessException : Exception
    {
        public OpenAccessException(string message, Exception inner = null) : base(message, inner) { }
    }
    public partial class DataStoreException : OpenAccessException
    {
        public DataStoreException(string message, Exception inner = null) : base(message, inner) { }
    }
    public partial class ConfigurationException : OpenAccessException
    {
        public ConfigurationException(string message) : base(message) { }
    }
    public partial class MetadataException : OpenAccessException
    {
        public MetadataException(string message) : base(message) { }
    }
    public partial class NoSuchObjectException : OpenAccessException
    {
        public NoSuchObjectException(string message) : base(message) { }
    }
}
