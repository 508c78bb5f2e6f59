/* Stand-in for Urano's LePeso.dll, a Windows driver library: only the functions that DalreDor's
   UranoDLLLePeso calls. It opens the port's path as a file, sends ENQ and returns the scale's
   answer (STX, the weight in grams, ETX) as text. One protocol serves every model. */
#include <fcntl.h>
#include <poll.h>
#include <string.h>
#include <unistd.h>

static int porta = -1, modelo, modo;
static char resposta[64];

int _AbrePortaSerial(const char *nome)
{
    porta = open(nome, O_RDWR | O_NOCTTY);
    return porta >= 0;
}

int _FechaPortaSerial(void)
{
    if (porta >= 0) close(porta);
    porta = -1;
    return 1;
}

void _AlteraModeloBalanca(int m) { modelo = m; }

int _AlteraModoOperacao(int o) { modo = o; return 1; }

const char *_LePeso(void)
{
    struct pollfd espera = { porta, POLLIN, 0 };
    int lidos = 0, n;

    resposta[0] = 0;
    if (write(porta, "\x05", 1) != 1) return resposta;
    while (!strchr(resposta, 3) && lidos < (int)sizeof resposta - 1 && poll(&espera, 1, 3000) > 0
           && (n = read(porta, resposta + lidos, sizeof resposta - 1 - lidos)) > 0)
        resposta[lidos += n] = 0;
    return resposta;
}
