// Stand-in for an Entity Framework 6 provider for MariaDB/MySQL, which no registry here serves.
// It runs function imports only: each store function becomes a stored-procedure call through
// MySqlConnector, which does the real work against the server.
using System;
using System.Data;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Xml;
using MySqlConnector;

namespace MariaDbEF6Provider
{
    public class MariaDbProviderServices : DbProviderServices
    {
        public static readonly MariaDbProviderServices Instance = new MariaDbProviderServices();

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            DbFunctionCommandTree _Tree = commandTree as DbFunctionCommandTree;
            // Any tree other than a function import throws here, whereas a full EF6 provider also
            // builds SQL for queries and for inserts, updates and deletes.
            if (_Tree == null)
            {
                throw new NotSupportedException("Only function imports are supported.");
            }
            MySqlCommand _Command = new MySqlCommand
            {
                CommandType = CommandType.StoredProcedure,
                CommandText = _Tree.EdmFunction.StoreFunctionNameAttribute ?? _Tree.EdmFunction.Name
            };
            foreach (FunctionParameter _Parameter in _Tree.EdmFunction.Parameters)
            {
                // The name goes without '@': with it, MySqlConnector sends every value as NULL.
                MySqlParameter _MySqlParameter = new MySqlParameter { ParameterName = _Parameter.Name };
                _MySqlParameter.Direction = _Parameter.Mode == ParameterMode.Out ? ParameterDirection.Output
                    : _Parameter.Mode == ParameterMode.InOut ? ParameterDirection.InputOutput : ParameterDirection.Input;
                _MySqlParameter.DbType = ToDbType(((PrimitiveType)_Parameter.TypeUsage.EdmType).PrimitiveTypeKind);
                _Command.Parameters.Add(_MySqlParameter);
            }
            return CreateCommandDefinition(_Command);
        }

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            // The token is a fixed string whatever the server, so every connection gets the same
            // manifest.
            return "MariaDB";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return new MariaDbProviderManifest();
        }

        private static DbType ToDbType(PrimitiveTypeKind Kind)
        {
            switch (Kind)
            {
                case PrimitiveTypeKind.Int64: return DbType.Int64;
                case PrimitiveTypeKind.Int32: return DbType.Int32;
                case PrimitiveTypeKind.Int16: return DbType.Int16;
                case PrimitiveTypeKind.Byte: return DbType.Byte;
                case PrimitiveTypeKind.Single: return DbType.Single;
                case PrimitiveTypeKind.Boolean: return DbType.Boolean;
                case PrimitiveTypeKind.Double: return DbType.Double;
                case PrimitiveTypeKind.Decimal: return DbType.Decimal;
                case PrimitiveTypeKind.DateTime: return DbType.DateTime;
                default: return DbType.String;
            }
        }
    }

    /// <summary>
    /// The store types of ProviderManifest.xml, mapped to EDM types when the model is loaded.
    /// </summary>
    public class MariaDbProviderManifest : DbXmlEnabledProviderManifest
    {
        public MariaDbProviderManifest()
            : base(XmlReader.Create(typeof(MariaDbProviderManifest).Assembly.GetManifestResourceStream("MariaDbEF6Provider.ProviderManifest.xml")))
        {
        }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            PrimitiveTypeKind _Kind = ((PrimitiveType)storeType.EdmType).PrimitiveTypeKind;
            PrimitiveType _EdmType = PrimitiveType.GetEdmPrimitiveType(_Kind);
            switch (_Kind)
            {
                case PrimitiveTypeKind.String: return TypeUsage.CreateStringTypeUsage(_EdmType, true, false);
                case PrimitiveTypeKind.Decimal: return TypeUsage.CreateDecimalTypeUsage(_EdmType);
                case PrimitiveTypeKind.DateTime: return TypeUsage.CreateDateTimeTypeUsage(_EdmType, null);
                case PrimitiveTypeKind.DateTimeOffset: return TypeUsage.CreateDateTimeOffsetTypeUsage(_EdmType, null);
                default: return TypeUsage.CreateDefaultTypeUsage(_EdmType);
            }
        }

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            // Mapping EDM types back to store types is not supported here, so any EF6 feature that
            // needs it fails; full providers implement this mapping.
            throw new NotSupportedException("Store types are read from the SSDL only.");
        }

        protected override XmlReader GetDbInformation(string informationType)
        {
            throw new NotSupportedException(informationType);
        }
    }
}
