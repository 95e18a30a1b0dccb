/*
 * Checks that UsuarioResp equality compares the pair of user ids in order and ignores Data.
 */
using System;
using DAL.Entity.SDI;
using Xunit;

namespace DAL.Tests
{
    public class UsuarioRespTests
    {
        private static UsuarioResp Par(int idUsuarioResponsavel, int idUsuario, DateTime data)
        {
            return new UsuarioResp { IdUsuarioResponsavel = idUsuarioResponsavel, IdUsuario = idUsuario, Data = data };
        }

        [Fact]
        public void Equals_ComparaOParDeIds()
        {
            Assert.Equal(Par(3, 5, DateTime.MinValue), Par(3, 5, DateTime.MaxValue));
            Assert.NotEqual(Par(3, 5, DateTime.MinValue), Par(5, 3, DateTime.MinValue));
            // Ids 1,6 and 2,5 have the same sum, yet the pairs differ.
            Assert.NotEqual(Par(1, 6, DateTime.MinValue), Par(2, 5, DateTime.MinValue));
        }
    }
}
