// Sets the memory slider's line and dot from the range input's value, now and on every move.
// The component calls this before its first render reaches the page, so it waits for the input.
function onLoad() {
    const input = document.getElementById("input");
    if (!input) {
        requestAnimationFrame(onLoad);
        return;
    }
    const show = () => {
        const percent = input.value / input.max * 100 + "%";
        document.querySelector(".active-line").style.width = percent;
        document.querySelector(".active-dot").style.left = percent;
    };
    show();
    input.addEventListener("input", show);
}
