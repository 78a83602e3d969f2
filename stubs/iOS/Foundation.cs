// Stand-in for iOS Foundation: the few types the iOS head uses, with key-value coding kept in a dictionary.
namespace Foundation
{
    [AttributeUsage(AttributeTargets.Class)]
    public class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name) => Name = name;

        public string Name { get; }
    }

    public class NSObject
    {
        readonly Dictionary<string, NSObject> values = new();

        public void SetValueForKey(NSObject value, NSString key) => values[key.ToString()] = value;

        /// <summary>
        /// A key that was never set gives null here. On iOS, a key the object does not define
        /// raises an exception.
        /// </summary>
        public NSObject ValueForKey(NSString key) => values.GetValueOrDefault(key.ToString());
    }

    public class NSString : NSObject
    {
        readonly string text;

        public NSString(string text) => this.text = text;

        public override string ToString() => text;
    }

    public class NSNumber : NSObject
    {
        NSNumber(nint value) => NIntValue = value;

        public nint NIntValue { get; }

        public static NSNumber FromNInt(nint value) => new NSNumber(value);
    }

    public class NSDictionary : NSObject
    {
    }

    public class NSError : NSObject
    {
    }

    public class NSData : NSObject
    {
        readonly byte[] bytes;

        public NSData(byte[] bytes) => this.bytes = bytes;

        public bool Save(string path, bool atomically)
        {
            File.WriteAllBytes(path, bytes);
            return true;
        }
    }
}
