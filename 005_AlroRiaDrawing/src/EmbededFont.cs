using AlroRia.Core;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
}
