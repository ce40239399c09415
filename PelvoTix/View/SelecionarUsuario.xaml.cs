/*
 * Builds this page from its compiled XAML, then hands all of its data bindings to a new
 * SelecionarUsuarioViewModel.
 */
using System;
using PelvoTix.Droid;
using PelvoTix.Global;
using PelvoTix.Modelo;
using PelvoTix.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XFComponents.Ext;

namespace PelvoTix.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelecionarUsuario : ContentPageExt
    {


        public SelecionarUsuario()
        {
            // Must run first, because it creates verificadorModoDev and the page's other XAML
            // elements.
            InitializeComponent();

            if ("https://api.school-app.example/app/".Contains("dev")) {
                verificadorModoDev.Text = "Você está em modo de desenvolvimento!";
            }

            // The bindings declared in the XAML resolve against this view model from here on.
            BindingContext = new SelecionarUsuarioViewModel();

        }


    }
}
