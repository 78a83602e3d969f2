/*
 * Connects protobuf-net to System.Net.Http.Formatting. Every read or write first registers the
 * type with one shared runtime model, then passes the data through an in-memory buffer. Field
 * numbers come from the ordinal order of the property names, so sender and receiver must hold the
 * same set of properties for the numbers to match.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using ProtoBuf.Meta;

namespace MobileTMS
{
    /// <summary>
    /// Reads and writes application/x-protobuf bodies with protobuf-net. The models carry no attributes,
    /// so each type joins a runtime model with its readable and writable properties, numbered by name.
    /// </summary>
    public class ProtobufFormatter : MediaTypeFormatter
    {
        /// <summary>
        /// There is one model per process, and types are added to it as they are first met. Prepare
        /// locks it because every formatter instance shares it.
        /// </summary>
        private static readonly RuntimeTypeModel Model = RuntimeTypeModel.Create();

        public ProtobufFormatter()
        {
            SupportedMediaTypes.Add(new MediaTypeHeaderValue("application/x-protobuf"));
        }

        public override bool CanReadType(Type type) => CanWriteType(type);

        /// <summary>
        /// Strings and value types are refused, which leaves them to other formatters; CanReadType
        /// gives the same answer.
        /// </summary>
        public override bool CanWriteType(Type type) => type.IsClass && type != typeof(string);

        private static void Prepare(Type type)
        {
            lock (Model)
            {
                // A type that is already added keeps its first numbering and is never renumbered.
                if (Model.IsDefined(type))
                    return;
                // Passing false skips protobuf-net's default, attribute-based member discovery, so
                // only the fields added below exist.
                var meta = Model.Add(type, false);
                int field = 1;
                // For example, properties Zone, Id and Name become Id = 1, Name = 2 and Zone = 3.
                // Adding a property named Code would move Id to 2, so both sides must number the
                // same set.
                foreach (var property in type.GetProperties().Where(p => p.CanRead && p.CanWrite).OrderBy(p => p.Name, StringComparer.Ordinal))
                    meta.Add(field++, property.Name);
            }
        }

        public override async Task WriteToStreamAsync(Type type, object value, Stream writeStream, HttpContent content, TransportContext transportContext)
        {
            Prepare(type);
            // Because serialization goes into a buffer first, a failure leaves writeStream
            // untouched.
            var buffer = new MemoryStream();
            Model.Serialize(buffer, value);
            buffer.Position = 0;
            await buffer.CopyToAsync(writeStream);
        }

        public override async Task<object> ReadFromStreamAsync(Type type, Stream readStream, HttpContent content, IFormatterLogger formatterLogger)
        {
            Prepare(type);
            var buffer = new MemoryStream();
            // The whole body is copied into memory before decoding begins.
            await readStream.CopyToAsync(buffer);
            buffer.Position = 0;
            return Model.Deserialize(type, buffer);
        }
    }
}
