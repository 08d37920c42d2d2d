/*
 * Pairs a file name with its content in pdf64.
 */
using Newtonsoft.Json;

namespace NordeZa.Models.Dto
{
	public class File
	{
        public string Nombre { get; set; }
        public string pdf64 { get; set; }
	}
}
