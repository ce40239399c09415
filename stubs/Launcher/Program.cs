// The Android launcher's part: starts PelvoTix's MainLauncher activity on the stand-in phone, then
// runs each line of standard input on the phone's screen, on its main loop.
using System;
using Android.App;
using Xamarin.Forms;

Dispositivo.Iniciar(typeof(PelvoTix.App).Assembly);
for (string linha; (linha = Console.ReadLine()) != null;)
    Dispositivo.Executar(() => Tela.Entrada(linha)).Wait();
